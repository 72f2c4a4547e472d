/*
 * Moves the ball each frame at a speed that grows by 0.5 per second and bounces it off tagged
 * triggers. A paddle contact reverses x and, half the time, y as well. Each scoring wall adds a
 * point for the other side, refreshes that label, recentres the ball and restores speed 5.
 * Reaching 5 points loads scene 5 or scene 6.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class Bola2 : MonoBehaviour
{
    public float velocity = 5f;
    public TextMeshProUGUI puntos1;
    public TextMeshProUGUI puntos2;
    private int puntuacion1 = 0;
    private int puntuacion2 = 0;
    private Vector2 direccion = new Vector2(-1f, 1f);
    private Rigidbody2D rb;
    /// <summary>
    /// Seconds since the last speed step, kept below 1 by subtracting whole seconds.
    /// </summary>
    private float tiempo;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    private void Update()
    {
        tiempo += Time.deltaTime;
        if (tiempo >= 1f)
        {
            velocity += 0.5f;
            tiempo -= 1f;
        }


        // Translate without a Space argument moves along the object's local axes.
        transform.Translate(direccion * velocity * Time.deltaTime);
        
        if (puntuacion1 >= 5)
        {
            // This check runs every frame, so the load is requested on the first frame at or past
            // the threshold.
            SceneManager.LoadScene(5);
        }
        if (puntuacion2 >= 5)
        {
            SceneManager.LoadScene(6);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            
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
            // The ball is moved but direccion is kept, so after a point it heads off the same way
            // it was going.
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
