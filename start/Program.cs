using System;
using System.Collections.Generic;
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

    /// <summary>tap NAME [N], call NAME.Method [int], wait SECONDS, key Escape, show [NAME].</summary>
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
                if (!double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) Console.WriteLine("wait needs seconds: " + rest);
                else Engine.Run(seconds);
                break;
            case "key":
                if (!Enum.TryParse(rest, out KeyCode key) || !Enum.IsDefined(key)) Console.WriteLine("no key " + rest);
                else
                {
                    Input.Press(key);
                    Engine.Step();
                }
                break;
            case "show":
                Show(rest);
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>NAME, or NAME N for the N-th active object of that name, in the order show lists them.</summary>
    static void Tap(string name)
    {
        int space = name.LastIndexOf(' ');
        if (space < 1 || !int.TryParse(name.Substring(space + 1), out int n)) n = 1;
        else name = name.Substring(0, space);
        List<GameObject> named = Engine.Objects().FindAll(each => each.name == name);
        GameObject go = n >= 1 && n <= named.Count ? named[n - 1] : null;
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null) Console.WriteLine("no button " + name);
        else if (button.interactable) button.onClick.Invoke();
    }

    static void Call(string target)
    {
        string[] parts = target.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        int dot = parts.Length > 0 ? parts[0].LastIndexOf('.') : -1;
        int number = 0;
        if (dot < 1 || (parts.Length > 1 && !int.TryParse(parts[1], out number)))
        {
            Console.WriteLine("call needs NAME.Method [int]: " + target);
            return;
        }
        string name = parts[0].Substring(0, dot);
        string method = parts[0].Substring(dot + 1);
        object arg = parts.Length > 1 ? number : null;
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
