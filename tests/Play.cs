using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does, with typed commands, and keeps what it prints.</summary>
static class Play
{
    public static string Prefs;

    /// <summary>A new run of the game, with preferences of its own unless a file is given.</summary>
    public static void Start(string prefs = null)
    {
        Prefs = prefs ?? Path.GetTempFileName();
        PlayerPrefs.Open(Prefs);
        Capture(Game.Start);
    }

    /// <summary>A new run, from the title screen through the level select into Fase1.</summary>
    public static void Level()
    {
        Start();
        Run("TelaInicial CarregaMenu", "frames 2", "SelecaoFases abreFase Fase1", "frames 2");
    }

    public static string Run(params string[] lines) => Capture(() => Array.ForEach(lines, Game.Run));

    static string Capture(Action play)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public static int Count(string printed, string part) => printed.Split('\n').Count(line => line.Contains(part));

    public static string Scene => SceneManager.GetActiveScene().name;
    public static ControleDoJogo Cj => ControleDoJogo.cj;
    public static GameObject Find(string name) => GameObject.Find(name);
    public static Vector3 At(string name) => Find(name).transform.position;
    public static string Text(string name) => Find(name).GetComponent<Text>().text;
    public static Rigidbody2D Body(string name) => Find(name).GetComponent<Rigidbody2D>();
    public static Animator Anim(string name) => Find(name).GetComponent<Animator>();

    public static void Put(string name, float x, float y = 1f) => Find(name).transform.position = new Vector3(x, y);

    /// <summary>Puts the player against that object's left side for a frame.</summary>
    public static string Touch(string name)
    {
        Put("Jogador", At(name).x - 0.8f);
        return Run("frames 1");
    }
}
