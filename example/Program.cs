// Starts the game as the engine would, over the stand-in in stubs/: scene 0 first, then the words
// given. A public method of Menu_controller is a button click, made after one second in the menu;
// KEY@SECONDS holds that key for one frame at that time of the match the last click loads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Queue<(MethodInfo boton, List<(KeyCode, float)> teclas)> clicks = new Queue<(MethodInfo, List<(KeyCode, float)>)>();
        // Presses before any click fall in the menu, where no script reads keys.
        List<(KeyCode, float)> teclas = new List<(KeyCode, float)>();
        foreach (string palabra in args)
        {
            MethodInfo boton = typeof(Menu_controller).GetMethod(palabra, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            string[] partes = palabra.Split('@');
            if (boton != null)
            {
                teclas = new List<(KeyCode, float)>();
                clicks.Enqueue((boton, teclas));
            }
            else if (partes.Length == 2 && Enum.TryParse(partes[0], out KeyCode tecla) && Enum.IsDefined(tecla)
                && float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float segundo))
            {
                teclas.Add((tecla, segundo));
            }
            else
            {
                Console.Error.WriteLine("unknown word: " + palabra);
                return 1;
            }
        }

        Motor motor = new Motor(Console.Out);
        motor.Cargar(0);
        while (!motor.fin)
        {
            if (motor.escena != 0)
            {
                motor.Frame();
                continue;
            }
            for (int i = 0; i < 60; i++)
            {
                motor.Frame();
            }
            if (clicks.Count == 0)
            {
                break;
            }
            (MethodInfo boton, List<(KeyCode, float)> presiones) = clicks.Dequeue();
            Menu_controller menu = motor.scripts.OfType<Menu_controller>().Single();
            boton.Invoke(menu, null);
            Console.WriteLine($"menu={menu.menu.alpha} opciones={menu.opciones.alpha} jugar={menu.jugar.alpha}");
            motor.Seguir();
            motor.pulsaciones.AddRange(presiones);
        }
        return 0;
    }
}
