// The start: plays the engine's part. It builds each scene as it loads (Scenes.cs), runs frames and
// reads typed commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Each scene that loads, including the first one from Start, gets its objects from
    /// Scenes.Build by name; the handler is added once, before Main runs.
    /// </summary>
    static Game()
    {
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
    }

    public static void Main()
    {
        PlayerPrefs.Open("playerprefs.txt");
        bool quit = false;
        // The loop ends after the command that quits the game, or when input runs out and ReadLine
        // gives null.
        Application.quitting += () => quit = true;
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Starts the game afresh in "TelaInicial", as a new run does.</summary>
    public static void Start()
    {
        Engine.Reset();
        // Layer 8 is named before the first level is built, because Scenes looks the layer up by
        // name and Array.IndexOf gives -1 without this.
        LayerMask.names[8] = "Plataforma";
        SceneManager.LoadScene("TelaInicial");
        // Behaviours get Awake and Start only inside Engine.Step, so frames must run before the
        // first command finds the title scene started.
        Frames(2);
    }

    public static void Run(string line)
    {
        Console.WriteLine("> " + line);
        // Runs of spaces give no empty words, and a blank line gives no words at all and is
        // skipped.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            // A count that is not a number throws FormatException, which the catch below prints.
            if (words[0] == "frames" && words.Length == 2) Frames(int.Parse(words[1]));
            else if (words[0] == "key")
            {
                // A missing key name gives null and fails to parse. A parsed key counts as pressed
                // for the next frame only, because Step clears the held keys.
                if (Enum.TryParse(words.ElementAtOrDefault(1), out KeyCode key)) Engine.Hold(key);
                else Console.WriteLine("The keys are W and Space.");
            }
            else if (words[0] == "state") State();
            else if (GameObject.Find(words[0]) is GameObject target && words.Length > 1) target.SendMessage(words[1], words.ElementAtOrDefault(2));
            else Console.WriteLine(words.Length > 1 ? $"No active object is named {words[0]}." : $"No command {words[0]}.");
        }
        catch (Exception e)
        {
            // A failing command, or a script that throws while it runs, prints its exception type
            // and message, and the loop goes on reading.
            Console.WriteLine($"{e.GetType().Name}: {e.Message}");
        }
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Animate runs after the frame's scripts, so it reacts to the animator flags they set
            // in that same frame.
            Engine.Step();
            Scenes.Animate();
        }
    }

    static void State()
    {
        // If cj is still null here, the print below throws and Run reports the exception.
        var cj = ControleDoJogo.cj;
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}: lives {cj.GetVidas()}, coins {cj.GetMoedas()}, points {cj.GetPontos()}, deaths {cj.GetMortes()}");
        // Engine.Objects lists only active objects, so hidden screens and inactive level buttons
        // are left out.
        foreach (var o in Engine.Objects)
        {
            var seen = new List<string> { $"{o.name} {o.transform.position}" };
            // Rotation and facing are listed only when they differ from their defaults: a z angle
            // other than 0, or a negative x scale.
            if (o.transform.rotation.eulerAngles.z != 0f) seen.Add($"turned {o.transform.rotation.eulerAngles.z:F1}");
            if (o.transform.localScale.x < 0f) seen.Add("facing left");
            if (o.GetComponent<Text>() is Text text) seen.Add($"text \"{text.text}\"");
            if (o.GetComponent<Image>() is Image bar) seen.Add($"width {bar.rectTransform.sizeDelta.x:F1}");
            if (o.GetComponent<Animator>() is Animator anim && anim.flagsSet.Any()) seen.Add("animator " + string.Join(" ", anim.flagsSet));
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) seen.Add("colour " + sprite.color);
            if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body) seen.Add("velocity " + body.velocity);
            Console.WriteLine(string.Join(", ", seen));
        }
    }
}
