// Stands in for the Unity engine: only the members that src/ and example/ call. The engine's own
// work (frames, triggers, scene loads) is done by example/Motor.cs.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float f)
        {
            return new Vector2(v.x * f, v.y * f);
        }
    }

    public class Transform
    {
        public Vector2 position;

        public void Translate(Vector2 t)
        {
            position = new Vector2(position.x + t.x, position.y + t.y);
        }
    }

    public class GameObject
    {
        public string tag;
        public Transform transform = new Transform();
        private readonly List<Component> componentes = new List<Component>();

        public bool CompareTag(string t)
        {
            return tag == t;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            componentes.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in componentes)
            {
                if (c is T encontrado)
                {
                    return encontrado;
                }
            }
            return null;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Rigidbody2D : Component
    {
    }

    // A box around the object's position; size is what the example's overlap test reads.
    public class Collider2D : Component
    {
        public Vector2 size;
    }

    public class CanvasGroup
    {
        public float alpha;
        public bool interactable;
        public bool blocksRaycasts;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        private static readonly System.Random azar = new System.Random();

        // Upper bound left out: Range(0, 2) gives 0 or 1.
        public static int Range(int min, int max)
        {
            return azar.Next(min, max);
        }
    }

    public enum KeyCode
    {
        W,
        S,
        UpArrow,
        DownArrow
    }

    public static class Input
    {
        // Keys held this frame; the example fills and clears it.
        public static readonly HashSet<KeyCode> pulsadas = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode tecla)
        {
            return pulsadas.Contains(tecla);
        }
    }

    public static class Application
    {
        public static bool cerrada;

        public static void Quit()
        {
            cerrada = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build index asked for, until the example loads it.
        public static int? pedida;

        public static void LoadScene(int escena)
        {
            pedida = escena;
        }
    }
}
