using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The town: necromancer upgrades, villagers, tutorial and missions, quests, collection, cash shop,
/// and the menu bar and popup buttons. Statics for other areas: none (the villagers' object is
/// found by tag "BG").
/// </summary>
public static partial class Scenes
{
    static void GameTown()
    {
        // Menu bar, popup buttons, and the shared close button.
        Transform bar = Build.Obj("MenuBar", canvas).transform;
        string[] menuOpen = { "MainScreenOpen", "UpgradeScreenOpen", "BagScreenOpen", "SkillScreenOpen", "CashShopScreenOpen", "OptionScreenOpen", "CollectionScreenOpen", "QuestScreenOpen" };
        string[] menuName = { "MainButton", "UpgradeButton", "BagButton", "SkillButton", "CashShopButton", "OptionButton", "CollectionButton", "QuestButton" };
        for (int i = 0; i < menuOpen.Length; i++)
        {
            Build.Button(menuName[i], bar, ui, menuOpen[i]);
        }
        ui.CloseButton.AddComponent<Button>().onClick.AddPersistentListener(ui, "AllScreenClose");
        Build.Button("reviewButton", ui.reviewButtonScreen.transform, ui, "ReviewScreenOpen");
        Build.Button("ReviewGoButton", ui.reviewScreen.transform, ui, "ReviewGo");
        Build.Button("QuitButton", ui.ExitScreen.transform, ui, "QuitGame");
        Build.Button("FBButton", ui.OptionScreen.transform, ui, "FBGo");
        Build.Button("OtherGameButton", ui.ExitScreen.transform, ui, "DevilEvolutionGo");

        // Options: sound switches and language (the tutorial replay is added in GameTutorial).
        SoundManager sound = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        Build.Button("BGMButton", ui.OptionScreen.transform, sound, "BGMMute");
        Build.Button("SoundButton", ui.OptionScreen.transform, sound, "SoundMute");
        Build.Button("LanguageButton", ui.OptionScreen.transform, ui, "L_SelectScreenOpen");
        TranslationManager translation = canvas.GetComponentInChildren<TranslationManager>();
        string[] languages = { "Korean", "English", "Japanese" };
        for (int i = 0; i < languages.Length; i++)
        {
            Build.Button("L_" + languages[i], ui.L_SelectScreen.transform, translation, "ReStartTranNum", i);
        }
        CloseButton("Cancel", ui.L_SelectScreen);
        Build.Button("L_Agree", ui.L_SelectReCheckScreen.transform, translation, "ReStartGame");

        GameMain();
        GameVillage();
        GameTutorial();

        // Quests: one row per counted quest, under the quest screen's scroll.
        QuestManager quest = Build.Add<QuestManager>("QuestManager", canvas);
        GameObject questRow = Build.Obj("QuestItem");
        Build.Fill(questRow.AddComponent<QuestItem>());
        quest.questItem = Engine.Prefab(questRow);
        quest.scroll = Build.Obj("QuestScroll", ui.QuestScreen.transform);

        Build.Add<CollectionManager>("CollectionManager", canvas);

        CashShopManager cashShop = Build.Add<CashShopManager>("CashShopManager", canvas);
        cashShop.goldBonusText = Build.Add<Text>("goldBonusText", ui.Screen[4].transform);
        cashShop.goldBonus = 1000;
        // The summon bonus ad has an ADManager of its own, whose reward is the summon bonus. It wakes
        // after the first one, which stays ADManager.instance.
        ADManager summonBonusAD = Build.Add<ADManager>("SummonBonusADManager");
        summonBonusAD.eventNum = 2;
        Build.Button("SummonBonusAD", ui.Screen[4].transform, summonBonusAD, "ShowRewardedAd");
    }

    /// <summary>
    /// The necromancer upgrade rows on the main screen, and the rebirth screens.
    /// </summary>
    static void GameMain()
    {
        GameObject go = Build.Obj("MainManager", ui.Screen[0].transform);
        go.AddComponent<MainList>();
        go.AddComponent<MainDataBase>();
        MainManager main = go.AddComponent<MainManager>();
        main.goldIcon = new Sprite { name = "goldIcon" };
        main.diaIcon = new Sprite { name = "diaIcon" };
        main.necTier = 2;
        main.necAtt = 10;
        main.necHp = 100;
        main.necMp = 50;
        main.necMpRe = 5;
        main.necHpRe = 2;
        main.necAttSpeed = 5;
        main.necMoveSpeed = 5;
        main.soulSlot = 3;
        main.soulSummonTime = 5;

        string[] rows = { "MainLevelUp", "MainManaUp", "MainManaRecoveryUp", "MainHpRecoveryUp", "MainAttSpeedUp", "MoveSpeedUp", "SummonSlotUp", "SummonTimeUp" };
        main.mainDataList = new MainData[rows.Length];
        for (int i = 0; i < rows.Length; i++)
        {
            MainData row = Build.Add<MainData>(rows[i], go.transform);
            row.thisButton = Build.Add<Button>(rows[i] + "Button", row.transform);
            main.mainDataList[i] = Build.Fill(row);
            typeof(MainManager).GetField(rows[i]).SetValue(main, row);
        }
        Build.Fill(main);

        // Rebirth: the maxed first row opens rebirthScreen, whose button asks again; agreeing rebirths.
        // Each screen's own toggle closes it.
        Build.Button("RebirthButton", ui.rebirthScreen.transform, ui, "RebirthREScreenOpen");
        Build.Button("Cancel", ui.rebirthScreen.transform, ui, "RebirthScreenOpen");
        Build.Button("Cancel", ui.rebirthREScreen.transform, ui, "RebirthREScreenOpen");
        Button agree = Build.Button("RebirthAgree", ui.rebirthREScreen.transform, main, "RebirthLevelPlus");
        agree.onClick.AddPersistentListener(ui, "RebirthREScreenOpen");
        Build.Button("BuyBagSlot", ui.BuyBagSlotScreen.transform, main, "AddToBagSolt1");
    }

    /// <summary>
    /// The villagers' manager on an object tagged "BG", which stays active so their speech goes on;
    /// the villagers, each with a speech bubble and a button, stand in the town.
    /// </summary>
    static void GameVillage()
    {
        NPCManager npc = Build.Add<NPCManager>("BG");
        npc.gameObject.tag = "BG";
        string[] names = { "nPC_Bongba", "nPC_lily", "nPC_boy" };
        string[] opens = { "GambleScreenOpen", "MissonScreenOpen", "RedPortalOpen" };
        GameObject[] villagers = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            TextReceive talk = Build.Add<TextReceive>(names[i], town.transform);
            talk.transform.position = new Vector3(-6f + 6f * i, 6f, 0f);
            talk.dialogue = Build.Obj("dialogue", talk.transform, false);
            talk.dialogueText = Build.Add<Text>(names[i] + "Text", talk.dialogue.transform);
            Build.Fill(talk);
            talk.gameObject.AddComponent<Button>().onClick.AddPersistentListener(npc, opens[i]);
            villagers[i] = talk.gameObject;
        }
        // Each villager's name tag is the name text NPCManager fills.
        npc.nPC_BongbaNameText = villagers[0].GetComponent<TextReceive>().npcName;
        npc.nPC_lilyNameText = villagers[1].GetComponent<TextReceive>().npcName;
        npc.nPC_boyNameText = villagers[2].GetComponent<TextReceive>().npcName;
        npc.nPC_Bongba = villagers[0];
        npc.nPC_lily = villagers[1];
        npc.nPC_boy = villagers[2];
        npc.nPC_blackCat = Build.Button("nPC_blackCat", town.transform, npc, "MixScreenOpen").gameObject;
        npc.bongbaPoint = Build.Obj("bongbaPoint", town.transform).transform;
        npc.lilyPoint = Build.Obj("lilyPoint", town.transform).transform;
        npc.boyPoint = Build.Obj("boyPoint", town.transform).transform;
        for (int i = 0; i < villagers.Length; i++)
        {
            new[] { npc.bongbaPoint, npc.lilyPoint, npc.boyPoint }[i].position = villagers[i].transform.position + new Vector3(0f, -1.5f, 0f);
        }
        npc.redPortal = Build.Obj("redPortal", town.transform);
        Build.Button("BossLevelPortal", npc.redPortal.transform, npc, "BossLevelOpen");
        Build.Fill(npc);
    }

    /// <summary>
    /// The intro dialogue, the guide pointer and the mission panels.
    /// </summary>
    static void GameTutorial()
    {
        TutorialManager tuto = Build.Add<TutorialManager>("TutorialManager", canvas);
        tuto.database = itemDatabase;

        tuto.gameStartScreen = Build.Obj("gameStartScreen", tuto.transform, false);
        tuto.gameStartScript = Build.Add<Text>("gameStartScript", tuto.gameStartScreen.transform);
        Build.Button("gameStartEnter", tuto.gameStartScreen.transform, tuto, "TutoEnter");

        // The dialogue log: tapping it or its arrow (tutoEnter) goes on; missionAgree is the agree button.
        tuto.missionLogScreen = Build.Obj("missionLogScreen", tuto.transform, false);
        tuto.missionLogScreen.AddComponent<Button>().onClick.AddPersistentListener(tuto, "TutoEnter");
        tuto.missionTitle = Build.Add<Text>("missionTitle", tuto.missionLogScreen.transform);
        tuto.missionScript = Build.Add<Text>("missionScript", tuto.missionLogScreen.transform);
        tuto.tutoEnter = Build.Button("tutoEnter", tuto.missionLogScreen.transform, tuto, "TutoEnter").gameObject;
        tuto.missionAgree = Build.Button("missionAgree", tuto.missionLogScreen.transform, tuto, "TutoEnter").gameObject;
        tuto.missionAgree.SetActive(false);

        // The guide pointer sits on what to tap next (portal, stage row, home) and goes on when tapped.
        tuto.guideScreen = Build.Button("guideScreen", tuto.transform, tuto, "TutoEnter").gameObject;
        tuto.guideScreen.SetActive(false);
        tuto.guideTouch = Engine.Prefab(Build.Obj("guideTouch"));
        tuto.portalPos = Build.Obj("portalPos", tuto.transform).transform;
        tuto.portalPos.position = new Vector3(0f, 8f, 0f);
        tuto.stagePos = Build.Obj("stagePos", ui.StageScreen.transform).transform;
        tuto.homePos = Build.Obj("homePos", tuto.transform).transform;
        tuto.homePos.position = new Vector3(-8f, -14f, 0f);

        tuto.miniMission = Build.Button("miniMission", tuto.transform, tuto, "MiniMissonInfo").gameObject;
        tuto.miniMission.SetActive(false);
        tuto.missionGrade = Build.Add<Text>("missionGrade", tuto.miniMission.transform);
        tuto.missionMon = Build.Add<Text>("missionMon", tuto.miniMission.transform);
        tuto.missionSlot = Build.Add<Text>("missionSlot", tuto.miniMission.transform);
        tuto.missionClearButton = Build.Button("missionClearButton", tuto.transform, tuto, "MissionClearReward").gameObject;
        tuto.missionClearButton.SetActive(false);
        tuto.missionClearReward = Build.Add<Text>("missionClearReward", tuto.missionClearButton.transform);
        Build.Fill(tuto);
        Build.Button("TutoReStartButton", ui.OptionScreen.transform, tuto, "TutoReStart");
    }
}
