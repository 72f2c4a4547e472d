/*
 * Moves the ball in a straight line every frame and speeds it up by 0.5 for each second that
 * passes. Trigger contacts steer it: "Player" always reverses x and reverses y on a coin toss, and
 * "Pared_h" reverses y. "Pared_v1" and "Pared_v2" each score for the opposite counter, update its
 * label, put the ball back at the origin and reset the speed to 5. Once either score reaches 5,
 * Update loads scene 3 or 4.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;


public class Bola : MonoBehaviour
{
    public float velocity = 5f;
    public TextMeshProUGUI puntos1;
    public TextMeshProUGUI puntos2;
    private int puntuacion1 = 0;
    private int puntuacion2 = 0;
    /// <summary>
    /// Not normalized: its length is about 1.41, so the real speed is about 1.41 times velocity,
    /// e.g. 7.07 units per second at 5.
    /// </summary>
    private Vector2 direccion = new Vector2(-1f, 1f);
    private Rigidbody2D rb;
    private float tiempo;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    private void Update()
    {
        tiempo += Time.deltaTime;
        // Subtracting 1 instead of zeroing keeps the leftover fraction, so a frame ending at 1.02
        // carries 0.02 into the next second.
        if (tiempo >= 1f)
        {
            velocity += 0.5f;
            tiempo -= 1f;
        }


        transform.Translate(direccion * velocity * Time.deltaTime);
        
        if (puntuacion1 >= 5) {
            SceneManager.LoadScene(3);
        }
        if (puntuacion2 >= 5) {
            SceneManager.LoadScene(4);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            
            // The integer overload of Random.Range excludes its upper bound, so this gives 0 or 1
            // with equal odds.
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

        if (collision.gameObject.CompareTag("Pared_v1"))
        {
            puntuacion2++;
            puntos2.text = puntuacion2.ToString();
            transform.position = new Vector2(0, 0);
            velocity = 5f;
        }
        if (collision.gameObject.CompareTag("Pared_v2"))
        {
            puntuacion1++;
            puntos1.text = puntuacion1.ToString();
            transform.position = new Vector2(0, 0);
            velocity = 5f;
        }

    }
}
