// Stand-in for Unity's static services: Time, Input, Screen, Application, Debug, Resources,
// PlayerPrefs (kept in a file, so a later run continues the saves) and WaitForSeconds on the
// simulated clock.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.FixedStep; } }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>Hook: the key counts as pressed during the next step.</summary>
        public static void Press(KeyCode key) { keys.Add(key); }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit()
        {
            Debug.Log("Quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        /// <summary>Hook: where the log lines go; the console unless a test sets it.</summary>
        public static TextWriter output = Console.Out;

        public static void Log(object message) { output.WriteLine(message); }

        public static void LogError(object message) { output.WriteLine("Error: " + message); }
    }

    public static class Resources
    {
        /// <summary>The game ships no art here: a sprite comes back as a blank placeholder.</summary>
        public static T Load<T>(string path) where T : Object
        {
            return typeof(T) == typeof(Sprite) ? (T)(Object)new Sprite { name = path } : null;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static bool dirty;
        static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        /// <summary>Hook: the file the saves are kept in; setting it reads that file again.</summary>
        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(file))
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int tab = line.LastIndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                        }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            dirty = true;
        }

        /// <summary>Hook: writes the saves to the file when they changed.</summary>
        public static void Flush()
        {
            if (!dirty) return;
            dirty = false;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(file, lines);
        }
    }
}
