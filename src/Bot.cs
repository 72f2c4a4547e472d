/*
 * Drives a paddle toward the y position of the assigned ball at speed 8 and clamps it between -4.1
 * and 4.1.
 */
using UnityEngine;

public class Bot : MonoBehaviour
{
    public float velocity = 8f;
    public Transform bola;
    private Vector2 movimiento = new Vector2(0f, 0f);

    private void Start()
    {
        
    }
    private void Update()
    {
        // Movement uses the direction chosen on the previous frame, so it reacts one frame late.
        transform.Translate(movimiento * velocity * Time.deltaTime);

        // When the ball's y equals the paddle's y, neither branch runs and the last direction
        // stays.
        if (bola.position.y > transform.position.y)
        {
            movimiento = new Vector2(movimiento.x,1);
        }
        if (bola.position.y < transform.position.y)
        {
            movimiento = new Vector2(movimiento.x, -1);
        }

        // Clamps after moving, so the paddle never ends a frame beyond ±4.1.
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
