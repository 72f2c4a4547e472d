/*
 * Moves the ball each frame, adding 0.5 to its speed every second, and bounces it off paddles and
 * horizontal walls through trigger contacts. The scoring walls add a point to the opposite side,
 * update its text and recentre the ball. Speed is not reset here, so it keeps rising for the whole
 * match. A score of 20 on either side loads scene 5 or 6.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class Bola3 : MonoBehaviour
{
    public float velocity = 5f;
    public TextMeshProUGUI puntos1;
    public TextMeshProUGUI puntos2;
    private int puntuacion1 = 0;
    private int puntuacion2 = 0;
    /// <summary>
    /// Starts heading left and up; the components only ever change sign, so the ball moves on
    /// diagonals.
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
        // After 10 seconds velocity has grown from 5 to 10, and the growth carries across points.
        if (tiempo >= 1f)
        {
            velocity += 0.5f;
            tiempo -= 1f;
        }


        transform.Translate(direccion * velocity * Time.deltaTime);
        
        if (puntuacion1 >= 20)
        {
            SceneManager.LoadScene(5);
        }
        if (puntuacion2 >= 20)
        {
            SceneManager.LoadScene(6);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            
            // 0 keeps the vertical direction and 1 inverts it, so the paddle return angle is
            // random.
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
            // Only the position is reset, so a point does not change the speed or direction.
            transform.position = new Vector2(0, 0);
        }
        if (collision.gameObject.CompareTag("Pared_v2"))
        {
            puntuacion1++;
            puntos1.text = puntuacion1.ToString();
            transform.position = new Vector2(0, 0);
        }

    }
}
