using System;
using System.IO;
using UnityEngine;

// The engine's state is static: test classes must not run in parallel.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the start program's commands on fresh saves and collects what it prints.
/// </summary>
public static class Play
{
    /// <summary>New empty saves in a file of their own, then the "Awake" scene.</summary>
    public static void Launch(bool keepSaves = false)
    {
        if (!keepSaves)
        {
            PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid() + ".txt");
        }
        else
        {
            // A restart: the saves are written out and read back from the same file.
            PlayerPrefs.Flush();
            PlayerPrefs.path = PlayerPrefs.path;
        }
        Engine.quit = false;
        UnityEngine.Random.InitState(7);
        Scenes.Register();
        Engine.LoadScene("Awake");
    }

    /// <summary>A new game in English, with the saves set first.</summary>
    public static void Game(params (string key, int value)[] saves)
    {
        Launch();
        foreach ((string key, int value) in saves) PlayerPrefs.SetInt(key, value);
        Do("wait 0.2", "call GameStart.SelectLanguage 1", "wait 0.5");
    }

    /// <summary>The program started again on the same saves, into the "Game" scene.</summary>
    public static void Restart()
    {
        Launch(true);
        Do("wait 4");
        Xunit.Assert.Equal("Game", Engine.sceneName);
    }

    /// <summary>Runs the commands, one a line, and returns what they printed.</summary>
    public static string Do(params string[] lines)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        Debug.output = output;
        try
        {
            foreach (string line in lines) Program.Run(line);
        }
        finally
        {
            Console.SetOut(console);
            Debug.output = console;
        }
        return output.ToString();
    }
}
