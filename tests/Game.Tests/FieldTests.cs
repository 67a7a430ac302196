/*
 * Plays the game's field through the start program's commands and checks the result in the
 * managers' singletons, the saves and the tagged objects. Each test starts with Play.Game, which
 * gives it a fresh save file and picks English. It then drives the simulated clock with "wait",
 * presses named objects with "tap" and calls managers with "call". Necro and Enemies look objects
 * up by tag, so they see only objects that are active in the hierarchy. EnterStage and Until wrap
 * the common steps of choosing a stage row and waiting for a condition.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FieldTests
{
    /// <summary>
    /// GameObject.FindWithTag gives null when no active object is tagged Player, and GetComponent
    /// on that null then throws, so this helper needs the necromancer to be present and active.
    /// </summary>
    static PlayerParams Necro() { return GameObject.FindWithTag("Player").GetComponent<PlayerParams>(); }

    static PlayerParams[] Enemies()
    {
        // A monster that has been deactivated drops out of this list, which is how later asserts
        // tell killed monsters from live ones.
        return GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<PlayerParams>()).ToArray();
    }

    /// <summary>Opens the stage list and presses the row of the stage.</summary>
    static void EnterStage(int stage = 1)
    {
        Play.Do("call UIManager.StageScreenOpen");
        // Rows are zero-based children of stagePanel, so stage 30 is child 29. Invoking the row's
        // onClick picks the row by its position rather than by name. This matters because every
        // row is named StageRow(Clone).
        StageManager.instance.stagePanel.transform.GetChild(stage - 1).GetComponent<StageData>().thisButton.onClick.Invoke();
        // The tenth-second wait lets the engine run, so that the stage's monsters exist before the
        // caller looks for them.
        Play.Do("wait 0.1");
    }

    /// <summary>Runs the clock a tenth of a second at a time until the condition holds.</summary>
    static bool Until(Func<bool> condition, double seconds)
    {
        // The condition is checked before each wait, so a condition that already holds costs no
        // time. The last call is checked again after the loop, so a condition that turns true on
        // the final wait still passes. With 2 seconds the loop makes about twenty waits; the
        // running sum of 0.1 is inexact, so the exact count can vary by one.
        for (double t = 0; t < seconds && !condition(); t += 0.1) Play.Do("wait 0.1");
        return condition();
    }

    [Fact]
    public void StageRowEntersStageAndEveryWayHomeReturnsToTown()
    {
        Play.Game();
        string list = Play.Do("call UIManager.StageScreenOpen", "show StagePanel");
        // A fresh save lists only stage 1, so the panel has exactly one row.
        Assert.Equal(1, StageManager.instance.stagePanel.transform.childCount);
        Assert.Contains("StageName: " + TranslationManager.instance.stageName[1], list);

        Play.Do("tap StageRow(Clone)", "wait 0.1");
        Assert.Equal(1, StageManager.instance.curStageId);
        Assert.Equal(1, SoundManager.instance.BGMsoundNum);
        Assert.Null(GameObject.Find("Town"));
        PlayerParams[] monsters = Enemies();
        // Stage 1 only holds unit kinds 1 and 2, with exactly one M_Boss among 11 to 17 monsters.
        Assert.All(monsters, m => Assert.Contains(m.unitNum, new[] { 1, 2 }));
        Assert.Single(monsters, m => m.M_Boss);
        Assert.InRange(monsters.Length, 11, 17);

        // Right after entering, the portal does not leave the stage and shows message 12 of
        // NotEnoughCostInfo. Five seconds later the same tap returns to town (stage id 0), clears
        // every monster, and brings back the Town object and BGM 0.
        Play.Do("tap Portal");
        Assert.Equal(1, StageManager.instance.curStageId);
        Assert.Equal(TranslationManager.instance.NotEnoughCostInfo[12], CostManager.instance.infoText.text);
        Play.Do("wait 5", "tap Portal");
        Assert.Equal(0, StageManager.instance.curStageId);
        Assert.Empty(Enemies());
        Assert.NotNull(GameObject.Find("Town"));
        Assert.Equal(0, SoundManager.instance.BGMsoundNum);

        // Going home ends the fight: the necromancer drops the monster it was hitting.
        EnterStage();
        PlayerFSM fsm = Necro().GetComponent<PlayerFSM>();
        // With autoPlay off, the test expects the necromancer to take the monster placed one unit
        // to its right as its Enemy within two seconds.
        fsm.autoPlay = false;
        PlayerParams target = Enemies().First(m => !m.M_Boss);
        target.transform.position = Necro().transform.position + new Vector3(1f, 0f, 0f);
        Assert.True(Until(() => fsm.Enemy != null, 2));
        Play.Do("tap HomeButton");
        Assert.Equal(0, StageManager.instance.curStageId);
        Assert.Null(fsm.Enemy);
        // The hp is read after going home. It is the same three seconds later, so no hit lands on
        // that monster after the fight ends.
        int hp = target.curHp;
        Play.Do("wait 3");
        Assert.Equal(hp, target.curHp);

        EnterStage();
        // A huge SetEnemyAttack value on the necromancer is the third way home. Within 2.1 seconds
        // the game is back in town with no monsters.
        Necro().SetEnemyAttack(100000);
        Play.Do("wait 2.1");
        Assert.Equal(0, StageManager.instance.curStageId);
        Assert.Empty(Enemies());
    }

    [Fact]
    public void PlayerAndMemberFightMonstersWhoDropGoldOrGravesAndComeBack()
    {
        Play.Game();
        PlayerParams necro = Necro();
        necro.SetEnemyAttack(300);
        EnterStage();
        int hp = necro.curHp;
        Play.Do("wait 5");
        // After five seconds on the stage, the necromancer's hp is exactly one HPRe above the
        // value read on entry.
        Assert.Equal(hp + necro.HPRe, necro.curHp);

        // A member beside the necromancer, and a monster in reach of both.
        necro.GetComponent<PlayerFSM>().autoPlay = false;
        necro.attackMax = 10;
        Vector3 at = necro.transform.position;
        // Full MP pays for the summon. A kind-3 grave one unit to the left, tapped and given 0.6
        // s, must yield exactly one Unit, or Single throws.
        SummonManager.instance.curMp = SummonManager.instance.maxMp;
        UnitManager.instance.GraveGenerate(at + new Vector3(-1f, 0f, 0f), 3);
        Play.Do("tap Grave(Clone)", "wait 0.6");
        PlayerParams member = GameObject.FindGameObjectsWithTag("Unit").Single().GetComponent<PlayerParams>();
        PlayerParams monster = Enemies().First(m => !m.M_Boss);
        int kind = monster.unitNum;
        // The monster's kind is counted before the fight and again after it is gone. Because
        // Enemies skips deactivated monsters, an equal count means another active monster of that
        // kind has taken its place.
        int kinds = Enemies().Count(m => m.unitNum == kind);
        monster.transform.position = at + new Vector3(1f, 0f, 0f);
        int gold = CostManager.instance.goldcost;
        // Full recovery first means any hp below maxHp later comes from this fight.
        necro.SetPlayerFullRecovery();

        bool hurt = false;
        Assert.True(Until(() =>
        {
            // The |= keeps a hit seen in an earlier poll, because hp may be healed back before the
            // monster dies. Each side counts only if its hp bar's x scale has also dropped below
            // 1.
            hurt |= necro.curHp < necro.maxHp && necro.hpBar.rectTransform.localScale.x < 1f;
            hurt |= member.curHp < member.maxHp && member.hpBar.rectTransform.localScale.x < 1f;
            return !monster.gameObject.activeSelf;
        }, 20));
        Assert.True(hurt);
        bool grave = GameObject.FindGameObjectsWithTag("Grave").Any(g => g.GetComponent<Grave>().MonNum == kind);
        // The XOR requires exactly one of gold gained or a grave of the monster's kind. The
        // monster's kind is 1 or 2 on stage 1, so the kind-3 grave used for the member cannot
        // match.
        Assert.True(CostManager.instance.goldcost > gold ^ grave);
        Assert.Equal(kinds, Enemies().Count(m => m.unitNum == kind));

        // A one-time unit of a member's kind hits for 1 to 2 on stage 1, also when its copy is used again.
        for (int i = 0; i < 2; i++)
        {
            // Waiting soulSummonTimeReceive before each summon lets the previous one-time unit's
            // time run out. After two passes only the second one-time unit is active, so Single
            // finds exactly one disposable unit.
            Play.Do("wait " + MainManager.instance.soulSummonTimeReceive);
            UnitManager.instance.GraveGenerate(at, 3);
            SummonManager.instance.curMp = SummonManager.instance.maxMp;
            Play.Do("tap Grave(Clone)", "wait 0.6");
        }
        PlayerParams oneTime = GameObject.FindGameObjectsWithTag("Unit").Single(u => u.GetComponent<UnitFSM>().disposable).GetComponent<PlayerParams>();
        Assert.Equal((1, 2), (oneTime.attackMin, oneTime.attackMax));
    }

    [Fact]
    public void GraveRevivesMemberThenOneTimeUnitsThatGoToTheBag()
    {
        Play.Game();
        SummonManager summon = SummonManager.instance;
        summon.curMp = 0;
        Play.Do("wait 0.2");
        // 0.2 s of regeneration from zero gives coolTime / 10, compared to 3 decimals; a coolTime
        // of 5, for example, would give 0.5. Twenty seconds later MP has reached maxMp and stops
        // there.
        Assert.Equal(summon.coolTime / 10, summon.curMp, 3);
        Play.Do("wait 20");
        Assert.Equal(summon.maxMp, summon.curMp);

        // With coolTime at 0, MP stays at 0, so the tap shows message 7 in the summon info panel
        // and creates no unit.
        summon.coolTime = 0;
        summon.curMp = 0;
        UnitManager.instance.GraveGenerate(new Vector3(2f, 0f, 0f), 3);
        Play.Do("tap Grave(Clone)", "wait 0.6");
        Assert.True(summon.summmonInfo.activeSelf);
        Assert.Equal(TranslationManager.instance.NotEnoughCostInfo[7], summon.summmonInfoText.text);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Unit"));

        // The cost is read before the summon; for example, a summonMp of 10 at SummonLevel 2 would
        // take 20 MP.
        float cost = summon.summonMp * MainManager.instance.SummonLevel;
        summon.curMp = summon.maxMp;
        Play.Do("tap Grave(Clone)", "wait 0.6");
        Assert.Equal(summon.maxMp - cost, summon.curMp);
        Assert.Null(GameObject.Find("Grave(Clone)"));
        Assert.False(GameObject.FindWithTag("Unit").GetComponent<UnitFSM>().disposable);
        Assert.True(UpgradeManager.instance.CheckIfUnitIsInInventory(3));

        // Another kind-3 grave shows message 9. Once slotCount reaches curUpgradeSlot, a kind-4
        // grave shows message 8. Both graves still give one-time units, so soulSummonSlots is 2.
        UnitManager.instance.GraveGenerate(new Vector3(2f, 0f, 0f), 3);
        Play.Do("tap Grave(Clone)", "wait 0.6");
        Assert.Equal(TranslationManager.instance.NotEnoughCostInfo[9], summon.summmonInfoText.text);
        summon.slotCount = UpgradeManager.instance.curUpgradeSlot;
        UnitManager.instance.GraveGenerate(new Vector3(2f, 0f, 0f), 4);
        Play.Do("tap Grave(Clone)", "wait 0.6");
        Assert.Equal(TranslationManager.instance.NotEnoughCostInfo[8], summon.summmonInfoText.text);
        UnitFSM[] oneTime = GameObject.FindGameObjectsWithTag("Unit").Select(u => u.GetComponent<UnitFSM>()).Where(u => u.disposable).ToArray();
        Assert.Equal(new[] { 3, 4 }, oneTime.Select(u => u.GetComponent<PlayerParams>().unitNum).OrderBy(n => n));
        Assert.Equal(2, MainManager.instance.soulSummonSlots);

        // When their time is up, both one-time units are deactivated, the slot count returns to 0,
        // and kinds 3 and 4 appear in the inventory. Items with ID -1 are left out.
        Play.Do("wait " + MainManager.instance.soulSummonTimeReceive);
        Assert.All(oneTime, u => Assert.False(u.gameObject.activeSelf));
        Assert.Equal(0, MainManager.instance.soulSummonSlots);
        Assert.Equal(new[] { 3, 4 }, Inventory.instance.items.Where(i => i.ID != -1).Select(i => i.ID).OrderBy(n => n));
    }

    [Fact]
    public void MonsterLetsGoOfOneTimeUnitWhoseTimeIsUp()
    {
        Play.Game();
        // Setting slotCount to 0 with full MP makes the kind-3 grave at the necromancer's feet
        // give the unit that the test then treats as one-time.
        SummonManager.instance.slotCount = 0;
        SummonManager.instance.curMp = SummonManager.instance.maxMp;
        UnitManager.instance.GraveGenerate(Necro().transform.position, 3);
        Play.Do("tap Grave(Clone)", "wait 0.6");
        UnitFSM oneTime = GameObject.FindWithTag("Unit").GetComponent<UnitFSM>();
        MonsterManager.instance.MonsterSpon(1, 1);
        Play.Do("wait 0.1");
        UnitFSM monster = GameObject.FindWithTag("Enemy").GetComponent<UnitFSM>();
        // In town neither side can hurt the other.
        foreach (PlayerParams side in new[] { oneTime.GetComponent<PlayerParams>(), monster.GetComponent<PlayerParams>() })
        {
            // Both sides get 100000 hp so that neither dies while the test waits.
            side.maxHp = side.curHp = 100000;
        }
        Assert.True(Until(() =>
        {
            // The monster is put back half a unit from the unit on every poll, until the monster
            // takes that unit as its Enemy.
            monster.transform.position = oneTime.transform.position + new Vector3(0.5f, 0f, 0f);
            return monster.Enemy == oneTime.transform;
        }, 10));
        Play.Do("wait " + MainManager.instance.soulSummonTimeReceive);
        // After soulSummonTimeReceive, the unit is deactivated and the monster no longer targets
        // it.
        Assert.False(oneTime.gameObject.activeSelf);
        Assert.False(monster.Enemy == oneTime.transform);
    }

    [Fact]
    public void StageBossOnceThenNextStageOpensAndButtonRearms()
    {
        Play.Game();
        EnterStage();
        Button bossButton = StageManager.instance.bossButton;
        // The boss button is not interactable on entry and becomes interactable after 20 seconds.
        Assert.False(bossButton.interactable);
        Play.Do("wait 20");
        Assert.True(bossButton.interactable);
        int midBoss = Enemies().Single(m => m.M_Boss).unitNum;

        // The stage boss spawned this way shows textInfo[20] and is of the same kind as the
        // stage's mid boss. The button is disabled again once it is used.
        Play.Do("tap BossButton", "call MonsterManager.NextStageBossSpon");
        Assert.Equal(TranslationManager.instance.textInfo[20], CostManager.instance.infoText.text);
        PlayerParams boss = Enemies().Single(m => m.Stage_Boss);
        Assert.Equal(midBoss, boss.unitNum);
        Assert.False(bossButton.interactable);

        boss.SetEnemyAttack(1000000);
        Play.Do("wait 0.1");
        // Within 0.1 s of the boss being hit, StageLimit1 in the saves is 3. Five seconds later
        // the game is on stage 2, and the button is disabled until another 20 seconds pass.
        Assert.Equal(3, PlayerPrefs.GetInt("StageLimit1"));
        Play.Do("wait 5");
        Assert.Equal(2, StageManager.instance.curStageId);
        Assert.False(bossButton.interactable);
        Play.Do("wait 20");
        Assert.True(bossButton.interactable);

        // Launch(true) flushes the saves and restarts on the same file, so the stage list's two
        // rows prove the progress was saved.
        Play.Launch(true);
        Play.Do("wait 4", "call UIManager.StageScreenOpen");
        Assert.Equal(2, StageManager.instance.stagePanel.transform.childCount);
    }

    [Fact]
    public void StageThirtyBossOpensNextGrade()
    {
        Play.Game();
        // These saves are set after the game has started and before the stage list is opened, so
        // stage 30 of grade 1 can be entered.
        PlayerPrefs.SetInt("StageGrade", 1);
        PlayerPrefs.SetInt("StageLimit1", 31);
        EnterStage(30);
        Play.Do("wait 20", "tap BossButton");
        Enemies().Single(m => m.Stage_Boss).SetEnemyAttack(100000000);
        Play.Do("wait 5.1");
        // Beating the stage-30 boss leads, after 5.1 s, to grade 2, stage 1, and both grade saves
        // become 2.
        Assert.Equal((2, 1), (StageManager.instance.curstageGrade, StageManager.instance.curStageId));
        Assert.Equal(2, PlayerPrefs.GetInt("StageGradeLimit"));
        Assert.Equal(2, PlayerPrefs.GetInt("StageGrade"));
    }

    [Fact]
    public void BossChallengeRewardsThenGoesHomeAndDeathThereGoesHome()
    {
        Play.Game();
        int dia = CostManager.instance.diacost;
        Play.Do("call BossLevelManager.BossLevelOpen");
        // Stage id 999 marks the boss challenge, and every monster in it is of kind 1.
        Assert.Equal(999, StageManager.instance.curStageId);
        PlayerParams boss = Enemies().Single(m => m.Level_Boss);
        Assert.All(Enemies(), m => Assert.Equal(1, m.unitNum));

        boss.SetEnemyAttack(100000000);
        Play.Do("wait 0.1");
        // Beating the boss at once shows the reward screen with "10" and adds 10 diamonds. Three
        // seconds later the game is home and the BossLevel save is 2.
        Assert.True(BossLevelManager.instance.BossLevelRewardScreen.activeSelf);
        Assert.Equal("10", BossLevelManager.instance.bossLevelRewardRewardText.text);
        Assert.Equal(dia + 10, CostManager.instance.diacost);
        Play.Do("wait 3");
        Assert.Equal(0, StageManager.instance.curStageId);
        Assert.Equal(2, PlayerPrefs.GetInt("BossLevel"));

        Play.Do("call BossLevelManager.BossLevelOpen");
        // levelUpLock holds during the second challenge. When the necromancer is killed, the game
        // goes home, the lock is cleared and no monsters remain.
        Assert.True(BossLevelManager.instance.levelUpLock);
        Necro().SetEnemyAttack(100000);
        Play.Do("wait 2.1");
        Assert.Equal(0, StageManager.instance.curStageId);
        Assert.False(BossLevelManager.instance.levelUpLock);
        Assert.Empty(Enemies());
    }

    [Fact]
    public void ChestOpensAPanelAndBonusCreatureComesOnlyOnStages()
    {
        Play.Game();
        Play.Do("wait 130");
        // 130 seconds in town bring no Hamjel.
        Assert.Null(GameObject.Find("Hamjel(Clone)"));

        EnterStage();
        Play.Do("tap Chest");
        // The XOR requires that exactly one of the two chest panels opens.
        Assert.True(UIManager.instance.EventChestGoldScreen.activeSelf ^ UIManager.instance.EventChestScreen.activeSelf);
        Play.Do("wait 1");
        Assert.Null(GameObject.Find("Chest"));
        // A second later the scene's own Chest is gone and a clone named Chest(Clone) stands in
        // its place.
        Assert.NotNull(GameObject.Find("Chest(Clone)"));

        int gold = CostManager.instance.goldcost;
        Play.Do("call UIManager.EventChestGoldOpen");
        Assert.Equal("100", UIManager.instance.EventChestGoldText.text);
        Play.Do("tap EventChestAddGold");
        Assert.Equal(gold + 100, CostManager.instance.goldcost);

        Play.Do("wait 130");
        gold = CostManager.instance.goldcost;
        // After 130 s on the stage a Hamjel exists, and two taps on it add 1 gold in total.
        Play.Do("tap Hamjel(Clone)", "tap Hamjel(Clone)");
        Assert.Equal(gold + 1, CostManager.instance.goldcost);
        // It stays where it appeared until it picks its first spot.
        Transform pig = GameObject.Find("Hamjel(Clone)").transform;
        Vector3 spot = pig.position;
        Play.Do("wait 2");
        Assert.Equal(spot, pig.position);
    }

    [Fact]
    public void HealAndDamageNumbersShow()
    {
        // A member on the field: monsters then go after a necromancer within reach.
        Play.Game(("Member9", 1), ("Member_Grade9", 1));
        PlayerParams necro = Necro();
        necro.SetEnemyAttack(300);
        Assert.True(Until(() => GameObject.Find("demageHeal(Clone)") != null, 5.1));
        // The heal number's text is five times HPRe.
        Assert.Equal((necro.HPRe * 5).ToString(), GameObject.Find("demageHeal(Clone)").GetComponent<Text>().text);

        EnterStage();
        necro.GetComponent<PlayerFSM>().autoPlay = false;
        Transform monster = Enemies().First(m => !m.M_Boss).transform;
        monster.position = necro.transform.position + new Vector3(1f, 0f, 0f);
        // The monster is given 100000 hp so that it survives long enough for the damage number to
        // be read. That number equals attackMax.
        monster.GetComponent<PlayerParams>().curHp = 100000;
        Assert.True(Until(() => GameObject.Find("demagePlayer(Clone)") != null, 2));
        Assert.Equal(necro.attackMax.ToString(), GameObject.Find("demagePlayer(Clone)").GetComponent<Text>().text);

        // A killing hit on a monster that is after the necromancer still stands above it.
        Assert.True(Until(() => monster.GetComponent<UnitFSM>().Enemy == necro.transform, 5));
        necro.attackMax = 100000;
        string log = "";
        // The log is collected tenth by tenth for up to 3 s, or until the monster is deactivated,
        // so that any "Error: " line the game logs during the kill is caught.
        for (int i = 0; i < 30 && monster.gameObject.activeSelf; i++) log += Play.Do("wait 0.1");
        // Several damage numbers can share the name demagePlayer(Clone). GameObject.Find would
        // give only the first active one, so all engine objects are searched for the one whose
        // Text shows 100000.
        GameObject number = Engine.Objects().First(n => n.name == "demagePlayer(Clone)" && n.GetComponentInChildren<Text>().text == "100000");
        Assert.DoesNotContain("Error", log);
        // The killing number stands at the monster's x and between 1 and 1.5 above its y.
        Assert.Equal(monster.position.x, number.transform.position.x);
        Assert.InRange(number.transform.position.y - monster.position.y, 1f, 1.5f);
    }
}
