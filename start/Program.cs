using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: registers the scenes, loads "Awake" and runs one command a line from
/// standard input until it ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("Awake");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Run(line.Trim());
        }
        PlayerPrefs.Flush();
    }

    /// <summary>tap NAME, call NAME.Method [int], wait SECONDS, key Escape, show [NAME].</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "tap":
                Tap(rest);
                Engine.Step();
                break;
            case "call":
                Call(rest);
                Engine.Step();
                break;
            case "wait":
                Engine.Run(double.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "key":
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                Engine.Step();
                break;
            case "show":
                Show(rest);
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static void Tap(string name)
    {
        GameObject go = GameObject.Find(name);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null) Console.WriteLine("no button " + name);
        else if (button.interactable) button.onClick.Invoke();
    }

    static void Call(string target)
    {
        string[] parts = target.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        int dot = parts[0].LastIndexOf('.');
        string name = parts[0].Substring(0, dot);
        string method = parts[0].Substring(dot + 1);
        object arg = parts.Length > 1 ? int.Parse(parts[1]) : null;
        GameObject go = GameObject.Find(name);
        if (go != null)
        {
            go.SendMessage(method, arg);
            return;
        }
        foreach (GameObject each in Engine.Objects())
        {
            foreach (Component c in each.GetComponents<Component>())
            {
                if (c.GetType().Name == name && Engine.Call(c, method, arg)) return;
            }
        }
        Console.WriteLine("nothing answers " + parts[0]);
    }

    static void Show(string name)
    {
        GameObject root = name.Length > 0 ? GameObject.Find(name) : null;
        if (name.Length > 0 && root == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        foreach (GameObject go in Engine.Objects())
        {
            Text text = go.GetComponent<Text>();
            if (text != null && (root == null || Under(go.transform, root.transform)))
            {
                Console.WriteLine(go.name + ": " + text.text);
            }
        }
    }

    static bool Under(Transform t, Transform root)
    {
        for (; t != null; t = t.parent)
        {
            if (t == root) return true;
        }
        return false;
    }
}
