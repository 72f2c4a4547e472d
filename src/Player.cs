/*
 * Moves the paddle vertically with W and S at speed 8 and keeps it within y from -4.1 to 4.1.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float velocity = 8f;
    private Vector2 movimiento = new Vector2(0f, 0f);

    private void Start()
    {
        
    }

    private void Update()
    {
        // With no key held the last direction remains, so the paddle keeps drifting until the
        // clamp stops it.
        if (Input.GetKey(KeyCode.W))
        {
            movimiento = new Vector2(0f, 1f);
        }
        // Checked after W, so holding both keys moves the paddle down.
        if (Input.GetKey(KeyCode.S))
        {
            movimiento = new Vector2(0f, -1f);
        }
        
        transform.Translate(movimiento * velocity * Time.deltaTime);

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
