using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test runs the scripts through the example's scenes and frame loop. The engine's state is
// static, so the tests stay in this one class, which xunit runs one test at a time.
public class JuegoTests
{
    [Fact]
    public void ElMenuMuestraSusPanelesYCargaCadaEscena()
    {
        // The last line before quit is a new menu scene after Start: only the main panel shows.
        Assert.Equal(
            new[] { "scene 0", "menu=0 opciones=1 jugar=0", "menu=1 opciones=0 jugar=0", "menu=0 opciones=0 jugar=1",
                "menu=0 opciones=0 jugar=1", "scene 0", "menu=1 opciones=0 jugar=0", "quit" },
            Lineas("MostrarMenuOpciones", "MostrarMenuPrincipal", "MostrarMenuJugar", "VolverAlMenu", "SalirJuego")
                .Where(l => !l.Contains(" hits ")));
        foreach ((string boton, int escena) in new[] { ("Jugar1PlayerNormal", 1), ("Jugar2PlayersNormal", 2), ("Jugar1PlayerCaos", 7), ("Jugar2PlayersCaos", 8) })
        {
            Assert.Equal("scene " + escena, Lineas(boton).Where(l => l.StartsWith("scene")).ElementAt(1));
        }
        Assert.Equal(1, Program.Main(new[] { "Jugar" }));
    }

    [Fact]
    public void LosBotsDevuelvenLaBolaDelMenu()
    {
        Motor motor = Abrir(0);
        Transform bola = Bola(motor).transform;
        for (int i = 0; i < 3600; i++)
        {
            motor.Frame();
            Assert.InRange(bola.position.x, -8f, 8f);
            Assert.InRange(bola.position.y, -5f, 5f);
        }
    }

    [Theory]
    [InlineData(1, 5, 3, 4)]
    [InlineData(2, 5, 5, 6)]
    [InlineData(7, 20, 3, 4)]
    [InlineData(8, 20, 5, 6)]
    public void CadaPartidoLlegaASuEscenaFinal(int escena, int meta, int gana1, int gana2)
    {
        string gana1Final = $"puntos1 = {meta}\nscene {gana1}\n";
        string gana2Final = $"puntos2 = {meta}\nscene {gana2}\n";
        // A still left paddle never meets the ball, so player 2 wins.
        Assert.EndsWith(gana2Final, Jugar(escena, false));
        // Following the ball, player 1 beats a still Player2, and the Bot in about half the matches
        // (a ball that meets a paddle and Pared_h in one frame may leave the field, ending none).
        int partidos = 0;
        string guiado;
        do
        {
            guiado = Jugar(escena, true);
        }
        while (!guiado.EndsWith(gana1Final) && ++partidos < 20);
        Assert.EndsWith(gana1Final, guiado);
    }

    [Fact]
    public void LasPalasSiguenSusTeclasYElBotLaBola()
    {
        Motor motor = Abrir(2);
        Transform player = motor.scripts.OfType<Player>().Single().transform;
        Transform player2 = motor.scripts.OfType<Player2>().Single().transform;
        Input.pulsadas.UnionWith(new[] { KeyCode.W, KeyCode.DownArrow });
        Correr(motor, 70);
        Assert.Equal(new[] { 4.1f, -4.1f }, new[] { player.position.y, player2.position.y });
        Input.pulsadas.UnionWith(new[] { KeyCode.S, KeyCode.UpArrow });
        Correr(motor, 70);
        Assert.Equal(new[] { -4.1f, 4.1f }, new[] { player.position.y, player2.position.y });

        motor.Cargar(1);
        Correr(motor, 30);
        Assert.InRange(motor.scripts.OfType<Bot>().Single().transform.position.y - Bola(motor).transform.position.y, -0.3f, 0.3f);
    }

    [Theory]
    [InlineData(1, 5f)]
    [InlineData(2, 5f)]
    [InlineData(7, 5.5f)]
    [InlineData(8, 5.5f)]
    public void ParedesPalasYGolesCambianLaBola(int escena, float velocidadTrasGol)
    {
        Motor motor = Abrir(escena);
        MonoBehaviour bola = Bola(motor);
        Vector2 Paso()
        {
            Vector2 antes = bola.transform.position;
            motor.Frame();
            return new Vector2(bola.transform.position.x - antes.x, bola.transform.position.y - antes.y);
        }

        // It starts up and to the left; the upper Pared_h turns it down, still to the left.
        Vector2 inicio = Paso();
        Assert.True(inicio.x < 0 && inicio.y > 0);
        Correr(motor, 65);
        Vector2 trasPared = Paso();
        Assert.True(trasPared.x < 0 && trasPared.y < 0);

        // Touching the left paddle sends it right.
        bola.transform.position = new Vector2(-7.8f, 0f);
        motor.Frame();
        Assert.True(Paso().x > 0);

        // Into the right goal: back at the centre.
        bola.transform.position = new Vector2(8.8f, 0f);
        motor.Frame();
        Assert.Equal((0f, 0f), (bola.transform.position.x, bola.transform.position.y));
        Assert.Equal(velocidadTrasGol, ((dynamic)bola).velocity);
    }

    [Fact]
    public void LaVelocidadGuardaElTiempoPasadoDeCadaSegundo()
    {
        // Bola4 keeps its speed across goals: six steps of 0.5 in 6 s of 0.75 s frames.
        Motor motor = Abrir(7);
        motor.duracion = 0.75f;
        Correr(motor, 8);
        Assert.Equal(8f, ((dynamic)Bola(motor)).velocity);
    }

    private static Motor Abrir(int escena)
    {
        Motor motor = new Motor(TextWriter.Null);
        motor.Cargar(escena);
        return motor;
    }

    private static MonoBehaviour Bola(Motor motor)
    {
        return motor.scripts.First(s => s.GetComponent<Rigidbody2D>() != null);
    }

    private static void Correr(Motor motor, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            motor.Frame();
        }
    }

    private static string Jugar(int escena, bool guiar)
    {
        StringWriter salida = new StringWriter();
        Motor motor = new Motor(salida);
        motor.Cargar(escena);
        Transform bola = Bola(motor).transform;
        Transform pala = motor.scripts.OfType<Player>().Single().transform;
        while (motor.escena == escena && motor.tiempo < 1000f)
        {
            if (guiar)
            {
                Input.pulsadas.Add(bola.position.y > pala.position.y ? KeyCode.W : KeyCode.S);
            }
            motor.Frame();
        }
        return salida.ToString();
    }

    private static string[] Lineas(params string[] palabras)
    {
        TextWriter consola = Console.Out;
        StringWriter salida = new StringWriter();
        Console.SetOut(salida);
        Program.Main(palabras);
        Console.SetOut(consola);
        return salida.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }
}
