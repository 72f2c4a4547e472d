// Stands in for the Unity engine's part: builds each scene's objects in code, calls Start once and
// Update each frame on each script, delivers OnTriggerEnter2D when two colliders begin to overlap
// and loads the scene that SceneManager.LoadScene asks for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds each scene's objects in code and then runs them frame by frame. Cargar clears all
/// per-scene state, builds the objects for a scene number and calls Start on each script. Frame
/// advances the clock, holds the keys due in that frame, runs Update, reports new overlaps, prints
/// changed score texts and ends with Seguir. Scripts ask for a scene change or a quit only through
/// static flags, which Seguir reads after the rest of the frame is done, so a LoadScene call takes
/// effect once the frame is finished.
/// </summary>
public class Motor
{
    /// <summary>
    /// The frame length in seconds, copied into Time.deltaTime at the start of each frame.
    /// </summary>
    public float duracion = 1f / 60f;
    public int escena;
    public float tiempo;
    public bool fin;
    public readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    // Key presses of the current match: each key is held for the frame that holds its second.
    public readonly List<(KeyCode tecla, float segundo)> pulsaciones = new List<(KeyCode, float)>();
    private readonly List<Collider2D> colliders = new List<Collider2D>();
    /// <summary>
    /// Pairs are stored in list order (earlier collider first), so each pair has one key and
    /// OnTriggerEnter2D fires only when a pair starts to overlap.
    /// </summary>
    private readonly HashSet<(Collider2D, Collider2D)> tocando = new HashSet<(Collider2D, Collider2D)>();
    private readonly Dictionary<string, TextMeshProUGUI> textos = new Dictionary<string, TextMeshProUGUI>();
    private readonly Dictionary<string, string> mostrados = new Dictionary<string, string>();
    private readonly TextWriter salida;

    public Motor(TextWriter salida)
    {
        this.salida = salida;
        // The stub engine's state is static, so a new Motor clears what an earlier one left
        // behind.
        SceneManager.pedida = null;
        Application.cerrada = false;
        Input.pulsadas.Clear();
    }

    public void Cargar(int n)
    {
        // Clears a pending request so that Seguir does not load the same scene again.
        SceneManager.pedida = null;
        escena = n;
        tiempo = 0f;
        scripts.Clear();
        colliders.Clear();
        tocando.Clear();
        textos.Clear();
        mostrados.Clear();
        pulsaciones.Clear();
        salida.WriteLine("scene " + n);
        switch (n)
        {
            case 0: Menu(); break;
            case 1: Partido<Bola, Bot>(); break;
            case 2: Partido<Bola2, Player2>(); break;
            case 7: Partido<Bola4, Bot>(); break;
            case 8: Partido<Bola3, Player2>(); break;
            // The result scenes 3 to 6: their contents aren't in src/.
            default: fin = true; return;
        }
        foreach (MonoBehaviour s in scripts)
        {
            Metodo(s, "Start")?.Invoke(s, null);
        }
    }

    public void Frame()
    {
        Time.deltaTime = duracion;
        tiempo += duracion;
        foreach ((KeyCode tecla, float segundo) in pulsaciones)
        {
            // The window is [tiempo - duracion, tiempo). With 1/60 s frames, the 60th frame has
            // tiempo 1.0, so a press at 0.99 s falls in [0.983, 1.0). Because the windows follow
            // on from each other, each press lands in one frame.
            if (segundo >= tiempo - duracion && segundo < tiempo)
            {
                Input.pulsadas.Add(tecla);
            }
        }
        foreach (MonoBehaviour s in scripts)
        {
            Metodo(s, "Update")?.Invoke(s, null);
        }
        // Keys are held only during Update, which also drops any keys a caller added before Frame.
        Input.pulsadas.Clear();

        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i];
                Collider2D b = colliders[j];
                if (!Tocan(a, b))
                {
                    // Removing the pair lets it trigger again the next time the two objects touch.
                    tocando.Remove((a, b));
                }
                else if (tocando.Add((a, b)))
                {
                    Avisar(a, b);
                    Avisar(b, a);
                }
            }
        }

        foreach (KeyValuePair<string, TextMeshProUGUI> texto in textos)
        {
            // mostrados holds the last printed text, so a line is printed only when a score
            // changes.
            if (texto.Value.text != mostrados[texto.Key])
            {
                mostrados[texto.Key] = texto.Value.text;
                salida.WriteLine(texto.Key + " = " + texto.Value.text);
            }
        }
        Seguir();
    }

    // Ends the run on Application.Quit, or loads the scene asked for.
    public void Seguir()
    {
        if (Application.cerrada)
        {
            salida.WriteLine("quit");
            fin = true;
        }
        else if (SceneManager.pedida is int pedida)
        {
            Cargar(pedida);
        }
    }

    // Field y in ±5, paddles at x = ±8, goals from x = ±9 outwards, a 0.3 ball at the centre.
    private void Menu()
    {
        Paredes();
        Transform bola = Script<Bola_menu>(Bola()).transform;
        Script<Bot>(Pala(-8f)).bola = bola;
        Script<Bot>(Pala(8f)).bola = bola;
        Menu_controller menu = Script<Menu_controller>(new GameObject());
        menu.menu = new CanvasGroup();
        menu.opciones = new CanvasGroup();
        menu.jugar = new CanvasGroup();
    }

    private void Partido<TBola, TRival>() where TBola : MonoBehaviour, new() where TRival : MonoBehaviour, new()
    {
        Paredes();
        // Boxes 10 wide centred at ±14 span x from ±9 to ±19; these are the goal areas.
        Crear("Pared_v1", -14f, 0f, 10f, 30f);
        Crear("Pared_v2", 14f, 0f, 10f, 30f);
        TBola bola = Script<TBola>(Bola());
        foreach (string nombre in new[] { "puntos1", "puntos2" })
        {
            textos[nombre] = new TextMeshProUGUI { text = "0" };
            mostrados[nombre] = "0";
            // Requires TBola to have public fields named puntos1 and puntos2.
            typeof(TBola).GetField(nombre).SetValue(bola, textos[nombre]);
        }
        Script<Player>(Pala(-8f));
        // Only a Bot rival is given the ball to follow, so a Player2 rival is left as created.
        if (Script<TRival>(Pala(8f)) is Bot bot)
        {
            bot.bola = bola.transform;
        }
    }

    private void Paredes()
    {
        Crear("Pared_h", 0f, 10f, 30f, 10f);
        Crear("Pared_h", 0f, -10f, 30f, 10f);
    }

    private GameObject Bola()
    {
        GameObject bola = Crear("Untagged", 0f, 0f, 0.3f, 0.3f);
        bola.AddComponent<Rigidbody2D>();
        return bola;
    }

    private GameObject Pala(float x)
    {
        return Crear("Player", x, 0f, 0.3f, 1.8f);
    }

    private GameObject Crear(string tag, float x, float y, float ancho, float alto)
    {
        GameObject objeto = new GameObject { tag = tag };
        objeto.transform.position = new Vector2(x, y);
        Collider2D collider = objeto.AddComponent<Collider2D>();
        collider.size = new Vector2(ancho, alto);
        colliders.Add(collider);
        return objeto;
    }

    private T Script<T>(GameObject objeto) where T : MonoBehaviour, new()
    {
        T script = objeto.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    private static bool Tocan(Collider2D a, Collider2D b)
    {
        Vector2 pa = a.transform.position;
        Vector2 pb = b.transform.position;
        // Two boxes overlap when their centres are closer than half their summed sizes on both
        // axes, and touching edges do not count. For a 0.3-wide ball and a 0.3-wide paddle at x =
        // -8, the ball overlaps when its x is strictly between -8.3 and -7.7.
        return Math.Abs(pa.x - pb.x) * 2f < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2f < a.size.y + b.size.y;
    }

    // Hands b to each script on a's object that has OnTriggerEnter2D.
    private void Avisar(Collider2D a, Collider2D b)
    {
        foreach (MonoBehaviour s in scripts)
        {
            MethodInfo trigger = Metodo(s, "OnTriggerEnter2D");
            if (s.gameObject == a.gameObject && trigger != null)
            {
                Vector2 p = s.transform.position;
                // The invariant culture keeps the decimal point the same on every machine.
                salida.WriteLine(FormattableString.Invariant($"{tiempo:0.00}s {s.GetType().Name} ({p.x:0.0}, {p.y:0.0}) hits {b.gameObject.tag}"));
                trigger.Invoke(s, new object[] { b });
            }
        }
    }

    private static MethodInfo Metodo(MonoBehaviour s, string nombre)
    {
        // Non-public methods are included so private Start, Update and OnTriggerEnter2D are found;
        // a null result makes the callers skip the call.
        return s.GetType().GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    }
}
