/*
 * Moves a ball at a constant speed of 5 along a diagonal, with no scoring and no speedup. It
 * reverses x, and randomly y, on "Player" triggers and reverses y on "Pared_h" triggers.
 */
using UnityEngine;

public class Bola_menu : MonoBehaviour
{
    public float velocity = 5f;
    private Vector2 direccion = new Vector2(-1f, 1f);
    private Rigidbody2D rb;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    private void Update()
    {
        // Speed is fixed, so the ball moves at velocity times about 1.41 per second forever.
        transform.Translate(direccion * velocity * Time.deltaTime);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            
            // On 0 the vertical travel is kept and on 1 it is reversed as well.
            if (Random.Range(0, 2) == 0)
            {
                direccion = new Vector2(-direccion.x, direccion.y);
            }
            else
            {
                direccion = new Vector2(-direccion.x, -direccion.y);
            }
                
        }

        if (collision.gameObject.CompareTag("Pared_h"))
        {
            direccion = new Vector2(direccion.x, -direccion.y);
        }

    }
}
