using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code: "Awake" (the first), "Start" and "Game".
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Awake", AwakeScene);
        Engine.RegisterScene("Start", StartScene);
        Engine.RegisterScene("Game", GameScene);
    }

    static void AwakeScene()
    {
        Build.Add<AwakeGame>("AwakeGame");
    }

    static void StartScene()
    {
        GameStart start = Build.Add<GameStart>("GameStart");
        start.info = Build.Add<Text>("info", start.transform);
        start.logo = Build.Obj("logo", start.transform);
        start.l_Select = Build.Obj("l_Select", start.transform, false);
        string[] languages = { "Korean", "English", "Japanese" };
        for (int i = 0; i < languages.Length; i++)
        {
            Build.Button(languages[i], start.l_Select.transform, start, "SelectLanguage", i);
        }
    }
}
