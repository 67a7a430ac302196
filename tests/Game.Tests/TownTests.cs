/*
 * Checks the town screen through the Play harness: slide-in menus and the camera, popups that
 * replace one another, the review counter and links, and the necromancer upgrade rows and rebirth.
 * It also covers sound switches, language change, the tutorial, missions and villagers. Each test
 * starts the game with Play.Game, acts with taps, calls, keys and waits, and reads managers, saved
 * prefs and harness output. Play.Restart is used to check that what was bought or switched comes
 * back from the saves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TownTests
{
    static bool Shown(string name)
    {
        // GameObject.Find only finds active objects, so this is false for hidden screens as well
        // as missing ones.
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void MenusSlideOpenAndTheSameButtonClosesThem()
    {
        Play.Game();
        UIManager ui = UIManager.instance;
        Camera camera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
        string[] buttons = { "MainButton", "UpgradeButton", "BagButton", "SkillButton", "CashShopButton" };
        // Button i opens Screen[i] at the open position and moves the camera to size 10.2 at y -4.
        // It also closes the menu opened before, so exactly one flag is set.
        for (int i = 0; i < buttons.Length; i++)
        {
            Play.Do("tap " + buttons[i]);
            Assert.Equal(ui.screenOpenPos.position, ui.Screen[i].transform.position);
            Assert.Equal((10.2f, -4f), (camera.orthographicSize, camera.transform.position.y));
            Assert.Single(ui.Screenis, true);
        }
        // Tapping the open menu's button again slides it closed and puts the camera back to size
        // 9.6 at y 0.
        Play.Do("tap CashShopButton");
        Assert.Equal(ui.screenClosePos.position, ui.Screen[4].transform.position);
        Assert.Equal((9.6f, 0f), (camera.orthographicSize, camera.transform.position.y));
        Assert.DoesNotContain(true, ui.Screenis);
    }

    [Fact]
    public void PopupsOpenOneAtATimeAndCloseTogether()
    {
        Play.Game();
        // Each popup that opens closes the one opened before it.
        Play.Do("tap OptionButton");
        Assert.True(Shown("OptionScreen"));
        Play.Do("tap CollectionButton");
        Assert.False(Shown("OptionScreen"));
        Play.Do("tap QuestButton");
        Assert.False(Shown("CollectionScreen"));
        Play.Do("call UIManager.AvatarSelectScreenOpen");
        Assert.False(Shown("QuestScreen"));
        Play.Do("call UIManager.GambleScreenOpen");
        Assert.False(Shown("avatarSelectScreen"));
        Play.Do("tap reviewButton");
        Assert.False(Shown("GambleScreen"));
        // Escape closes the open popup and brings up the exit screen in its place.
        Play.Do("key Escape");
        Assert.False(Shown("reviewScreen"));
        Assert.True(Shown("ExitScreen"));
        Play.Do("tap CloseButton");
        Assert.False(Shown("ExitScreen"));
        Assert.False(Shown("CloseButton"));

        // The stage list and rebirth close the others on opening, are closed by the next (the
        // rebirth question too), and have their own close.
        Play.Do("tap OptionButton", "tap StageButton");
        Assert.False(Shown("OptionScreen"));
        Assert.True(Shown("StageScreen"));
        Play.Do("tap Cancel");
        Assert.False(Shown("StageScreen"));
        Play.Do("call UIManager.RebirthScreenOpen", "tap RebirthButton");
        Assert.False(Shown("rebirthScreen"));
        Play.Do("tap Cancel");
        Assert.False(Shown("rebirthREScreen"));
        Play.Do("call UIManager.RebirthScreenOpen", "tap Cancel");
        Assert.False(Shown("rebirthScreen"));

        // The language list has its cancel button too, after the option screen's.
        Play.Do("tap OptionButton", "tap LanguageButton", "tap Cancel 2");
        Assert.False(Shown("L_SelectScreen"));
        Assert.True(Shown("OptionScreen"));
    }

    [Fact]
    public void ReviewLinksAndQuit()
    {
        Play.Game();
        // The first 35 counts do not open the review screen. The 36th does, and it resets
        // ReviewCount to 0.
        for (int i = 0; i < 35; i++) Play.Do("call UIManager.ReviewOpenCount");
        Assert.False(Shown("reviewScreen"));
        Play.Do("call UIManager.ReviewOpenCount");
        Assert.True(Shown("reviewScreen"));
        Assert.Equal(0, PlayerPrefs.GetInt("ReviewCount"));

        string review = Play.Do("tap ReviewGoButton");
        // Going to the review saves 100 as the count and hides the review button screen.
        Assert.Equal(100, PlayerPrefs.GetInt("ReviewCount"));
        Assert.False(Shown("reviewButtonScreen"));

        // The page, the review and the other game each open their own address.
        Play.Do("key Escape");
        string[] links = { review, Play.Do("tap OtherGameButton"), Play.Do("call UIManager.FBGo") };
        Assert.All(links, printed => Assert.StartsWith("OpenURL https://", printed));
        // Each link prints an OpenURL line, and the three lines must differ.
        Assert.Equal(3, links.Distinct().Count());

        Play.Do("tap QuitButton");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void NecromancerRowsBuyLevelsThatComeBack()
    {
        Play.Game(("Gold", 100), ("Dia", 10));
        MainData mana = MainManager.instance.mainDataList[1];
        // The mana row starts at level 1 with 50 mana, 100 at the next level and a cost of 20.
        Assert.Equal(("Necromancer MP", "1", "50", "100", "20"), (mana.title.text, mana.level.text, mana.necMpAmount.text, mana.necNextMpAmount.text, mana.cost.text));

        Play.Do("tap MainManaUpButton", "tap MainAttSpeedUpButton");
        // The mana row spends 20 of 100 gold and the attack speed row spends all 10 diamonds. Max
        // mana becomes 100, the player's attack animation speed becomes 10, and the mana row's
        // next cost reads 80.
        Assert.Equal((80, 0), (CostManager.instance.goldcost, CostManager.instance.diacost));
        Assert.Equal(("2", "80"), (mana.level.text, mana.cost.text));
        Assert.Equal(100f, SummonManager.instance.maxMp);
        Assert.Equal(10, GameObject.FindWithTag("Player").GetComponent<PlayerFSM>().attackAniSpeed);

        // A diamond row the wallet can't cover is locked, and refused with the message if pressed.
        Play.Do("wait 0.1");
        // After a frame, row 5's button is disabled with no diamonds, and invoking its click
        // anyway shows textInfo[10].
        Assert.False(MainManager.instance.mainDataList[5].thisButton.interactable);
        MainManager.instance.mainDataList[5].thisButton.onClick.Invoke();
        Assert.Equal(TranslationManager.instance.textInfo[10], CostManager.instance.notEnoughText.text);
        // The member slot row opens again once diamonds cover it.
        CostManager.instance.AddToDia(10);
        Play.Do("wait 0.1", "tap SummonSlotUpButton");
        Assert.Equal("2", MainManager.instance.mainDataList[6].level.text);

        // After a restart, row 1's level and 100 max mana and row 4's level 2 are still in force.
        Play.Restart();
        Assert.Equal(("2", "100"), (MainManager.instance.mainDataList[1].level.text, MainManager.instance.mainDataList[1].necMpAmount.text));
        Assert.Equal(100f, SummonManager.instance.maxMp);
        Assert.Equal("2", MainManager.instance.mainDataList[4].level.text);
    }

    [Fact]
    public void MaxedRowsShowMaxAndRebirthRestartsTheFirst()
    {
        Play.Game(("MainLevel0", 100), ("MainLevel4", 20), ("Gold", 20));
        // Row 0 at level 100 offers rebirth, and row 4 at level 20 shows MAX.
        Assert.Equal(("REBIRTH", "MAX"), (MainManager.instance.mainDataList[0].cost.text, MainManager.instance.mainDataList[4].cost.text));
        Play.Do("tap MainLevelUpButton", "tap RebirthButton");
        Assert.True(Shown("rebirthREScreen"));

        Play.Do("tap RebirthAgree");
        Assert.False(Shown("rebirthREScreen"));
        // Row 0 starts again at level 1, and the gold on hand buys level 2 at twice the price.
        Assert.Equal((2, 7, 2), (PlayerPrefs.GetInt("RebirthCount"), PlayerPrefs.GetInt("MemberslotCount"), PlayerPrefs.GetInt("MainLevel0")));
        // After agreeing, the rebirth count is saved as 2 and the member slot count as 7. The 20
        // gold is spent on level 2, whose next cost reads 80.
        Assert.Equal(("2", "2", "80"), (MainManager.instance.rebirthText.text, MainManager.instance.mainDataList[0].level.text, MainManager.instance.mainDataList[0].cost.text));
        Assert.Equal(0, CostManager.instance.goldcost);

        // Without the gold for level 2 the row still starts again, at the new count's price and attack.
        PlayerPrefs.SetInt("MainLevel0", 100);
        Play.Restart();
        Play.Do("tap MainLevelUpButton", "tap RebirthButton", "tap RebirthAgree");
        MainData first = MainManager.instance.mainDataList[0];
        // The third rebirth shows count 3, level 1, cost 30 and necromancer attack 90.
        Assert.Equal(("3", "1", "30", "90"), (MainManager.instance.rebirthText.text, first.level.text, first.cost.text, first.necAtt.text));
    }

    [Fact]
    public void SoundSwitchesMuteAndAreSaved()
    {
        Play.Game();
        SoundManager sound = SoundManager.instance;
        Play.Do("tap nPC_boy", "wait 0.5");
        // Tapping a villager plays step sounds before the switches are turned off.
        Assert.NotEqual(0, sound.stepSound.plays);
        Play.Do("tap OptionButton", "tap BGMButton", "tap SoundButton");
        Assert.Equal(("OFF", "OFF"), (sound.bgmSoundOnOff.text, sound.SoundOnOff.text));
        Assert.True(sound.bgmSound.mute);
        int plays = sound.uISound.plays;
        int steps = sound.stepSound.plays;
        Play.Do("tap OptionButton", "tap nPC_Bongba", "wait 0.5");
        // With both switches off, further taps and walking add no UI or step plays.
        Assert.Equal((plays, steps), (sound.uISound.plays, sound.stepSound.plays));

        // Both OFF settings come back after a restart. Calling SoundMute turns sound on again, and
        // the next tap plays a UI sound.
        Play.Restart();
        sound = SoundManager.instance;
        Assert.Equal(("OFF", "OFF"), (sound.bgmSoundOnOff.text, sound.SoundOnOff.text));
        Assert.True(sound.bgmSound.mute);
        Play.Do("call SoundManager.SoundMute", "tap OptionButton");
        Assert.Equal("ON", sound.SoundOnOff.text);
        Assert.NotEqual(0, sound.uISound.plays);
    }

    [Fact]
    public void LanguageChangeRestartsIntoTheNewLanguage()
    {
        Play.Game();
        Play.Do("tap OptionButton", "tap LanguageButton", "tap L_Japanese");
        // Picking a language asks again first, and agreeing goes back to the Start scene.
        Assert.True(Shown("L_SelectReCheckScreen"));
        Play.Do("tap L_Agree");
        Assert.Equal("Start", Engine.sceneName);
        Play.Do("wait 4");
        // After 4 s language number 2 is saved, and the town's labels and quest text appear in
        // that language.
        Assert.Equal(2, PlayerPrefs.GetInt("TransNum"));
        string shown = Play.Do("show");
        Assert.Contains("title: ネクロマンサー", shown);
        Assert.Contains("exitCancle: いいえ", shown);
        Assert.Contains("npcName: ボンバ", shown);
        Play.Do("tap QuestButton");
        Assert.Contains("QuestDescription: 合成成功5回", Play.Do("show QuestScreen"));
    }

    [Fact]
    public void FirstGameRunsTheTutorialBackToTown()
    {
        Play.Game();
        TutorialManager tuto = TutorialManager.instance;
        Assert.Equal(TranslationManager.instance.tutoText[0], tuto.gameStartScript.text);
        Play.Do("tap gameStartEnter", "tap tutoEnter", "tap tutoEnter");
        // The start dialogue and two steps move the guide to the portal position.
        Assert.Equal(tuto.portalPos.position, tuto.guideScreen.transform.position);
        Play.Do("tap guideScreen");
        Assert.True(Shown("StageScreen"));
        Play.Do("tap guideScreen");
        // The first guide tap opens the stage list and the second starts a stage, so curStageId is
        // no longer 0.
        Assert.NotEqual(0, StageManager.instance.curStageId);
        Play.Do("tap tutoEnter", "tap missionLogScreen", "tap missionLogScreen", "tap missionLogScreen");
        Assert.False(Shown("missionLogScreen"));

        Play.Do("wait 36");
        // 36 s into the stage the mission text reaches tutoText[9]. Tapping it returns to town at
        // stage 0 and saves GameStartAlready as 1.
        Assert.Equal(TranslationManager.instance.tutoText[9], tuto.missionScript.text);
        Play.Do("tap missionLogScreen");
        Assert.Equal(0, StageManager.instance.curStageId);
        Assert.Equal(1, PlayerPrefs.GetInt("GameStartAlready"));
    }

    [Fact]
    public void MissionIsOfferedCountedAndPaid()
    {
        Play.Game(("GameStartAlready", 2));
        Play.Do("call NPCManager.MissonScreenOpen", "tap missionLogScreen");
        Assert.True(Shown("miniMission"));
        Play.Do("tap missionAgree", "tap missionLogScreen");
        // Agreeing to the offered mission saves MissionClearNum as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("MissionClearNum"));

        // Kills of the mission's unit (id 0) on its grade count; others don't.
        TutorialManager.instance.MissonCheck(1, 0);
        for (int i = 0; i < 5; i++) TutorialManager.instance.MissonCheck(0, 0);
        // The count of 5 survives a restart, and 15 more reach 20 of 20, which sets
        // MissionClearNum to 2.
        Play.Restart();
        Assert.Equal("5 / 20", TutorialManager.instance.missionSlot.text);
        for (int i = 0; i < 15; i++) TutorialManager.instance.MissonCheck(0, 0);
        Assert.Equal(2, PlayerPrefs.GetInt("MissionClearNum"));

        Play.Do("tap nPC_lily");
        Assert.Equal("20", TutorialManager.instance.missionClearReward.text);
        // Lily's reward button pays the 20 diamonds shown and moves MissionId to 1.
        Play.Do("tap missionClearButton");
        Assert.Equal((20, 1), (CostManager.instance.diacost, PlayerPrefs.GetInt("MissionId")));
    }

    [Fact]
    public void VillagersTalkAndOpenTheirPlaces()
    {
        Play.Game();
        Play.Do("wait 0.2");
        Play.Do("tap nPC_Bongba");
        Assert.Contains("nPC_BongbaText: " + TranslationManager.instance.NPC_BongbaTextList[7], Play.Do("show"));
        Assert.False(Shown("GambleScreen"));
        Play.Do("tap nPC_boy");
        Assert.Contains("nPC_boyText: " + TranslationManager.instance.NPC_boyTextList[9], Play.Do("show"));
        Assert.False(Shown("redPortal"));
        Play.Do("wait 3");
        Assert.False(Shown("nPC_BongbaText"));
        Assert.False(Shown("nPC_boyText"));

        // The speech loop shows a bubble 5 s in every 9 s; between two, TextStart has one talk.
        Play.Do("wait 11.5");
        Assert.False(Shown("dialogue"));
        // TextStart 1 gives Lily one line from her list.
        Play.Do("call NPCManager.TextStart 1");
        Assert.Contains(GameObject.Find("nPC_lilyText").GetComponent<UnityEngine.UI.Text>().text, TranslationManager.instance.NPC_lilyTextList);

        Play.Do("tap nPC_blackCat");
        Assert.True(Shown("MixBoxScreen"));

        // Main level 20 and stage grade limit 2 let Bongba open the gamble screen and the boy open
        // the red portal.
        PlayerPrefs.SetInt("MainLevel0", 20);
        PlayerPrefs.SetInt("StageGradeLimit", 2);
        Play.Do("tap nPC_Bongba");
        Assert.True(Shown("GambleScreen"));
        Play.Do("tap nPC_boy");
        Assert.True(Shown("redPortal"));
    }
}
