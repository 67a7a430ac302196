/*
 * Checks the start scene through the Play harness. It covers screen setup and the first-launch
 * language choice, which saves TransNum and first and then loads the game. It also covers the
 * later-launch warning and logo before loading, and waiting when no language is chosen. Each
 * mistyped harness command must give one line of output without stopping the game, and
 * ThreadSafeStore must call its creator once per key.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Utilities;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstLaunchSelectsLanguageAndLoadsGame()
    {
        Play.Launch();
        Play.Do("wait 0.2");
        // The screen never sleeps and is 1080 by 1920 full screen, and the first launch shows the
        // language list.
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal((1080, 1920, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal("Start", Engine.sceneName);
        Assert.True(GameObject.Find("l_Select").activeSelf);

        Play.Do("tap Japanese");
        // Choosing Japanese saves language number 2 and marks the first launch as done.
        Assert.Equal(2, PlayerPrefs.GetInt("TransNum"));
        Assert.Equal(1, PlayerPrefs.GetInt("first"));
        Assert.Equal("Game", Engine.sceneName);
    }

    [Fact]
    public void LaterLaunchShowsWarningThenLoadsGame()
    {
        Play.Launch();
        // These are set before any wait, so the start scene sees a launch after the first one,
        // with language 0.
        PlayerPrefs.SetInt("first", 1);
        PlayerPrefs.SetInt("TransNum", 0);
        string shown = Play.Do("wait 0.2", "show");
        Assert.Contains("info: 앱 삭제 시 세이브 데이터가 지워집니다.", shown);
        Assert.Null(GameObject.Find("l_Select"));

        // The logo is gone 2 s in while the scene is still Start, and the Game scene follows by
        // 3.8 s.
        Play.Do("wait 1.8");
        Assert.Null(GameObject.Find("logo"));
        Assert.Equal("Start", Engine.sceneName);
        Play.Do("wait 1.8");
        Assert.Equal("Game", Engine.sceneName);
    }

    [Fact]
    public void FirstLaunchWaitsForTheLanguage()
    {
        Play.Launch();
        Play.Do("wait 5");
        Assert.Equal("Start", Engine.sceneName);
        // With no language picked, the scene stays on Start and first stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("first"));
    }

    [Fact]
    public void MistypedCommandsSayWhatIsWrongAndTheGameGoesOn()
    {
        Play.Launch();
        string[] lines = { "wait x", "key Enter", "call Foo", "call GameStart.SelectLanguage one", "tap English 5" };
        foreach (string line in lines)
        {
            // Each bad line must give exactly one non-empty line of output.
            Assert.Single(Play.Do(line).Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
        }
        Play.Do("wait 0.2", "tap English 1", "wait 0.5");
        Assert.Equal("Game", Engine.sceneName);
    }

    [Fact]
    public void ThreadSafeStoreCreatesOncePerKey()
    {
        List<int> created = new List<int>();
        ThreadSafeStore<int, string> store = new ThreadSafeStore<int, string>(k => { created.Add(k); return "v" + k; });
        Assert.Equal("v1", store.Get(1));
        Assert.Equal("v2", store.Get(2));
        Assert.Equal("v1", store.Get(1));
        // The second Get(1) is answered from the store, so the creator ran only for 1 and 2.
        Assert.Equal(new[] { 1, 2 }, created);
        Assert.Throws<ArgumentNullException>(() => new ThreadSafeStore<int, string>(null));
    }
}
