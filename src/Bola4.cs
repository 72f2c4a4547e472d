/*
 * Moves the ball along a diagonal each frame, with the speed growing by 0.5 every second. On
 * trigger contacts it reverses x, and sometimes y, for "Player", reverses y for "Pared_h", and
 * scores for the opposite side on "Pared_v1" or "Pared_v2". A point only recentres the ball, so
 * the speed keeps growing through the match. The first side to reach 20 sends play to scene 3 or
 * 4.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class Bola4 : MonoBehaviour
{
    public float velocity = 5f;
    public TextMeshProUGUI puntos1;
    public TextMeshProUGUI puntos2;
    private int puntuacion1 = 0;
    private int puntuacion2 = 0;
    private Vector2 direccion = new Vector2(-1f, 1f);
    private Rigidbody2D rb;
    private float tiempo;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    private void Update()
    {
        // Accumulated frame time; each full second adds 0.5 to velocity.
        tiempo += Time.deltaTime;
        if (tiempo >= 1f)
        {
            velocity += 0.5f;
            tiempo -= 1f;
        }


        transform.Translate(direccion * velocity * Time.deltaTime);
        
        // The threshold is 20 here, and the scene numbers are build indices.
        if (puntuacion1 >= 20) {
            SceneManager.LoadScene(3);
        }
        if (puntuacion2 >= 20) {
            SceneManager.LoadScene(4);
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

        // Only y flips, so the horizontal travel is kept.
        if (collision.gameObject.CompareTag("Pared_h"))
        {
            direccion = new Vector2(direccion.x, -direccion.y);
        }

        if (collision.gameObject.CompareTag("Pared_v1"))
        {
            puntuacion2++;
            puntos2.text = puntuacion2.ToString();
            transform.position = new Vector2(0, 0);
        }
        if (collision.gameObject.CompareTag("Pared_v2"))
        {
            // puntuacion1 grows on "Pared_v2" and puntuacion2 on "Pared_v1", so each wall scores
            // for the side opposite it.
            puntuacion1++;
            puntos1.text = puntuacion1.ToString();
            transform.position = new Vector2(0, 0);
        }

    }
}
