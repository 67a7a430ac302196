using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The field: effects, damage numbers and graves, the player, the 56 unit pools (SummonManager),
/// monsters and field events (MonsterManager), stages, portal and town (StageManager) and the boss
/// challenge (BossLevelManager). Statics for other areas: player (the necromancer, tag "Player"),
/// town (the town object StageManager hides on a stage: put the villagers under it).
/// </summary>
public static partial class Scenes
{
    static GameObject player;
    static GameObject town;

    static void GameField()
    {
        // Effects: dead marks sort with their owner, the others hide when their clip ends.
        EffectList effects = Build.Add<EffectList>("EffectList");
        GameObject deadEffect = Build.Obj("DeadEffect");
        deadEffect.AddComponent<SpriteRenderer>();
        deadEffect.AddComponent<SoloSortingOrder>();
        effects.deadEffect = Pool("deadEffects", Engine.Prefab(deadEffect), 3, effects.transform);
        effects.summonEffect = Pool("summonEffects", FieldEffect("SummonEffect", 0.6f), 3, effects.transform);
        effects.effectList = new ObjectPooler[3];
        for (int i = 0; i < effects.effectList.Length; i++)
        {
            effects.effectList[i] = Pool("hitEffects" + i, FieldEffect("HitEffect" + i, 0.4f), 3, effects.transform);
        }

        // Damage and heal numbers rise; graves wait 10 s for a revive.
        UnitManager units = Build.Add<UnitManager>("UnitManager");
        units.demageEnemy = Pool("demageEnemy", RisingNumber("demageEnemy"), 5, units.transform);
        units.demagePlayer = Pool("demagePlayer", RisingNumber("demagePlayer"), 5, units.transform);
        units.demageHeal = Pool("demageHeal", RisingNumber("demageHeal"), 3, units.transform);
        GameObject grave = Build.Obj("Grave");
        grave.tag = "Grave";
        grave.AddComponent<SpriteRenderer>();
        grave.AddComponent<SortingOrder>();
        grave.AddComponent<Button>().onClick.AddPersistentListener(grave.AddComponent<Grave>(), "Revive");
        units.graves = Pool("graves", Engine.Prefab(grave), 3, units.transform);

        // The necromancer, at the town's centre.
        player = Build.Obj("Player");
        player.tag = "Player";
        PlayerParams playerParams = UnitParams(player);
        playerParams.player = true;
        playerParams.maxHpReceive = 420;
        playerParams.attackMinReceive = 20;
        playerParams.HPReReceive = 5;
        playerParams.HpTurnoff.SetActive(true);
        PlayerFSM playerFSM = player.AddComponent<PlayerFSM>();
        playerFSM.UnitAniName = "01";
        playerFSM.autoPlay = true;
        playerFSM.chaseDistance = 8f;
        player.AddComponent<Animator>();
        UnitClips(player, "PC", "01");
        player.AddComponent<CircleCollider2D>();

        // One pool of each unit; the same copies serve as monsters and as members.
        SummonManager summon = Build.Add<SummonManager>("SummonManager");
        summon.Units = new ObjectPooler[56];
        for (int n = 1; n <= summon.Units.Length; n++)
        {
            summon.Units[n - 1] = Pool("Units" + n, UnitPrefab(n, effects.effectList.Length), 1, summon.transform);
        }
        summon.Player = player;
        summon.maxMp = 100;
        summon.coolTime = 5;
        summon.maxMpList = new float[] { 100, 150, 200, 250, 300, 350, 400, 450, 500, 550 };
        summon.summmonInfo = Build.Obj("summmonInfo", canvas, false);
        summon.summmonInfoText = Build.Add<Text>("summmonInfoText", summon.summmonInfo.transform);
        Build.Fill(summon);

        // Monsters and field events: pools first, their Start makes the copies MonsterManager takes.
        GameObject chest = ChestObject();
        ObjectPooler chests = Pool("Chests", Engine.Prefab(ChestObject()), 1);
        GameObject hamjel = Build.Obj("Hamjel");
        hamjel.AddComponent<SpriteRenderer>();
        hamjel.AddComponent<CircleCollider2D>();
        EventHamjel pig = hamjel.AddComponent<EventHamjel>();
        pig.eventUnitNum = 2;
        Animator pigAni = hamjel.AddComponent<Animator>();
        pigAni.AddClip("Ev_HamjelAni01_01", 1f);
        pigAni.AddClip("Ev_HamjelAni01_02", 0.3f, (0.3f, "TouchEnd"));
        pigAni.AddClip("Ev_HamjelAni01_03", 1f, (1f, "HamjelDead"));
        hamjel.AddComponent<Button>().onClick.AddPersistentListener(pig, "TouchPig");
        ObjectPooler hamjels = Pool("Hamjels", Engine.Prefab(hamjel), 1);
        GameObject logo = Build.Obj("BossLogo");
        logo.AddComponent<SpriteRenderer>();
        logo.AddComponent<SoloSortingOrder>();
        ObjectPooler logos = Pool("BossLogos", Engine.Prefab(logo), 2);
        MonsterManager monsters = Build.Add<MonsterManager>("MonsterManager");
        monsters.Chest = chests;
        monsters.Hamjel = hamjels;
        monsters.bossLogo = logos;
        monsters.player = player.transform;
        monsters.MonsterNumMin = 5;
        monsters.MonsterNumMax = 9;
        monsters.MonsterSponMax = 30;
        chest.transform.position = new Vector3(5f, 6f, 0f);

        // The chest's panels: take the gold, or watch an ad for diamonds.
        Build.Button("EventChestAddGold", ui.EventChestGoldScreen.transform, ui, "EventChestAddGold");
        Build.Button("EventChestGoldClose", ui.EventChestGoldScreen.transform, ui, "EventChestGoldClose");
        Build.Button("EventChestAD", ui.EventChestScreen.transform, GameObject.Find("ADManager").GetComponent<ADManager>(), "ShowRewardedAd");
        Build.Button("EventChestClose", ui.EventChestScreen.transform, ui, "EventChestClose");

        // The boss challenge's reward screen.
        BossLevelManager bossLevel = Build.Add<BossLevelManager>("BossLevelManager");
        bossLevel.BossLevelRewardScreen = Build.Obj("BossLevelRewardScreen", canvas, false);
        bossLevel.bossLevelRewardRewardText = Build.Add<Text>("bossLevelRewardRewardText", bossLevel.BossLevelRewardScreen.transform);
        CloseButton("Cancel", bossLevel.BossLevelRewardScreen);

        // Town, portal home, stage list and the field buttons.
        town = Build.Obj("Town");
        town.AddComponent<SpriteRenderer>();
        GameObject portal = Build.Obj("Portal");
        portal.transform.position = new Vector3(0f, -4f, 0f);
        portal.AddComponent<SpriteRenderer>();
        Portal portalHome = portal.AddComponent<Portal>();
        portal.AddComponent<Button>().onClick.AddPersistentListener(portalHome, "GoHome");
        StageManager stages = Build.Add<StageManager>("StageManager");
        stages.town = town;
        stages.portal = portalHome;
        stages.StageGradeName = new[] { "", "Easy", "Normal", "Hard", "Expert", "Master", "", "Hell" };
        stages.homeButton = Build.Button("HomeButton", canvas, bossLevel, "GoHome");
        stages.bossButton = Build.Button("BossButton", canvas, monsters, "NextStageBossSpon");
        Build.Button("StageButton", canvas, ui, "StageScreenOpen");
        stages.stagePanel = Build.Obj("StagePanel", ui.StageScreen.transform);
        CloseButton("Cancel", ui.StageScreen);
        GameObject row = Build.Obj("StageRow");
        StageData rowData = row.AddComponent<StageData>();
        rowData.thisButton = row.AddComponent<Button>();
        stages.stageData = Engine.Prefab(Build.Fill(rowData).gameObject);
        stages.stageClearSecText = Build.Add<Text>("stageClearSecText", ui.StageBossClearScreen.transform);
        CloseButton("Cancel", ui.StageBossClearScreen);
    }

    /// <summary>A sprite effect whose clip hides it at its end.</summary>
    static GameObject FieldEffect(string name, float length)
    {
        GameObject go = Build.Obj(name);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<EffectAni>().thisObj = go;
        go.AddComponent<Animator>().AddClip(name, length, (length, "selfDestroy"));
        return Engine.Prefab(go);
    }

    /// <summary>A floating number that rises one unit a second.</summary>
    static GameObject RisingNumber(string name)
    {
        GameObject popup = Popup(name);
        popup.AddComponent<OneDirection>().speed = 0.02f;
        return popup;
    }

    /// <summary>Idle, walk and attack clips; the attack clip's events start, land and end a swing.</summary>
    static void UnitClips(GameObject go, string prefix, string aniName)
    {
        Animator ani = go.GetComponent<Animator>();
        ani.AddClip(prefix + "IdleAni" + aniName, 1f);
        ani.AddClip(prefix + "WalkAni" + aniName, 0.6f);
        ani.AddClip(prefix + "AttAni" + aniName, 0.8f, (0.05f, "AttStart"), (0.4f, "AttackCalculate"), (0.75f, "AttEnd"));
    }

    /// <summary>Sprite, hit point bar (shown by HpTurnoff), mana bar and the other PlayerParams fields.</summary>
    static PlayerParams UnitParams(GameObject go)
    {
        go.AddComponent<SpriteRenderer>();
        PlayerParams p = go.AddComponent<PlayerParams>();
        p.HpTurnoff = Build.Obj("HpTurnoff", go.transform, false);
        p.hpBar = Build.Add<Image>("hpBar", p.HpTurnoff.transform);
        return Build.Fill(p);
    }

    /// <summary>Unit number n: a monster on the field, or a member or one-time unit once raised.</summary>
    static GameObject UnitPrefab(int n, int hitEffects)
    {
        GameObject unit = Build.Obj("Unit" + n);
        PlayerParams p = UnitParams(unit);
        p.unitNum = n;
        UnitFSM fsm = unit.AddComponent<UnitFSM>();
        fsm.UnitAniName = n.ToString();
        fsm.effectListId = (n - 1) % hitEffects;
        fsm.chaseDistance = 5f;
        fsm.partyDistance = 5f;
        fsm.disposableTimeBarTurnOff = Build.Obj("disposableTimeBarTurnOff", unit.transform, false);
        fsm.disposableTimeBar = Build.Add<Image>("disposableTimeBar", fsm.disposableTimeBarTurnOff.transform);
        fsm.selectMark = Build.Obj("selectMark", unit.transform, false);
        fsm.godTier = p.godTier;
        fsm.newbossLogo = Build.Obj("newbossLogo", unit.transform, false);
        unit.AddComponent<Animator>();
        UnitClips(unit, "U", fsm.UnitAniName);
        unit.AddComponent<CircleCollider2D>();
        fsm.rigidBody2D = unit.AddComponent<Rigidbody2D>();
        unit.AddComponent<BoxCollider>();
        return Engine.Prefab(unit);
    }

    /// <summary>A treasure chest: tapped it opens, and its opening clip moves it elsewhere.</summary>
    static GameObject ChestObject()
    {
        GameObject chest = Build.Obj("Chest");
        chest.AddComponent<SpriteRenderer>();
        chest.AddComponent<SortingOrder>();
        chest.AddComponent<BoxCollider2D>();
        EventUnit unit = chest.AddComponent<EventUnit>();
        unit.eventUnitNum = 1;
        Animator ani = chest.AddComponent<Animator>();
        ani.AddClip("Ev_ChestAni01_00", 1f);
        ani.AddClip("Ev_ChestAni01_01", 1f, (1f, "ChestClose"));
        ani.AddClip("Ev_ChestAni01_02", 1f);
        chest.AddComponent<Button>().onClick.AddPersistentListener(unit, "OpenUI");
        return chest;
    }
}
