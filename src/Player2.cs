/*
 * Moves the second paddle up and down with the arrow keys at speed 8 and clamps its y to the range
 * -4.1 to 4.1.
 */
using UnityEngine;

public class Player2 : MonoBehaviour
{
    public float velocity = 8f;
    private Vector2 movimiento = new Vector2(0f, 0f);

    private void Start()
    {
        
    }

    private void Update()
    {
        // movimiento is only ever set, never cleared, so releasing the keys does not stop the
        // paddle.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            movimiento = new Vector2(0f, 1f);
        }
        // Comes after the up check, so DownArrow wins when both keys are held.
        if (Input.GetKey(KeyCode.DownArrow))
        {
            movimiento = new Vector2(0f, -1f);
        }
        
        transform.Translate(movimiento * velocity * Time.deltaTime);

        // The clamp is applied after Translate, so the limit holds at the end of every frame.
        if (transform.position.y >= 4.1)
        {
            transform.position = new Vector2(transform.position.x, 4.1f);
        }
        if (transform.position.y <= -4.1)
        {
            transform.position = new Vector2(transform.position.x, -4.1f);
        }
    }
}
