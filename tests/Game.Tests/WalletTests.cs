/*
 * Drives the game through text commands and checks the wallet, timed messages, quest counters, the
 * unit collection and the cash shop against on-screen text and singleton fields. Each test starts
 * with Play.Game, sometimes given name/value pairs such as Gold and Dia, and then sends commands
 * like tap, call, wait and show to Play.Do. Play.Restart then checks which values come back from
 * PlayerPrefs. Advertisement's test hooks are switched on only inside a try block and switched off
 * in finally.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class WalletTests
{
    [Fact]
    public void WalletStartsFromSavesAndKeepsEveryChange()
    {
        Play.Game(("Gold", 500), ("Dia", 20));
        string shown = Play.Do("show CostManager");
        Assert.Contains("goldText: 500", shown);
        Assert.Contains("diaText: 20", shown);

        // Worked totals: gold 500 + 100 - 30 = 570 and diamonds 20 + 5 - 10 = 15.
        Play.Do("call CostManager.AddToGold 100", "call CostManager.SubToGold 30", "call CostManager.AddToDia 5", "call CostManager.SubToDia 10");
        shown = Play.Do("show CostManager");
        Assert.Contains("goldText: 570", shown);
        Assert.Contains("diaText: 15", shown);

        // After a restart the totals must match the last values, not the starting ones.
        Play.Restart();
        Assert.Equal((570, 15), (CostManager.instance.goldcost, CostManager.instance.diacost));
        Assert.Contains("goldText: 570", Play.Do("show CostManager"));
    }

    [Fact]
    public void MessagesShowThenHide()
    {
        Play.Game();
        CostManager.instance.TextInfoScreen("info");
        CostManager.instance.NotEnoughCost("short");
        string shown = Play.Do("call CostManager.AddAni 50", "show");
        Assert.Contains("infoText: info", shown);
        Assert.Contains("notEnoughText: short", shown);
        Assert.Contains("aniText: Get 50 gold", shown);
        Assert.Contains(": +50", shown);

        // After 2.1 seconds with no new calls, every message has hidden.
        shown = Play.Do("wait 2.1", "show");
        Assert.DoesNotContain("info", shown);
        Assert.DoesNotContain("short", shown);
        Assert.DoesNotContain("+50", shown);
        Assert.DoesNotContain("Get 50", shown);

        // The same message again a second later stays its own full time.
        CostManager.instance.TextInfoScreen("again");
        Play.Do("wait 1");
        // This repeat comes 1 second after the first call. At 2.5 seconds from the first call the
        // screen must still show, so the timer restarted from the repeat. It must be gone 0.6
        // seconds later, 2.1 seconds after the repeat.
        CostManager.instance.TextInfoScreen("again");
        Play.Do("wait 1.5");
        Assert.True(CostManager.instance.infoScreen.activeSelf);
        Play.Do("wait 0.6");
        Assert.False(CostManager.instance.infoScreen.activeSelf);
    }

    [Fact]
    public void QuestsCountTheirEventsAndShowInRows()
    {
        Play.Game(("Gold", 100));
        // Buys one upgrade, enters a stage and lets it play for 20 seconds. QuestCount0 counts
        // kills and QuestCount3 counts upgrades, so one upgrade gives exactly 1.
        Play.Do("tap MainManaUpButton", "tap StageButton", "tap StageRow(Clone)", "wait 20");
        int kills = PlayerPrefs.GetInt("QuestCount0");
        Assert.True(kills > 0);
        Assert.Equal(1, PlayerPrefs.GetInt("QuestCount3"));

        Play.Restart();
        Play.Do("tap QuestButton");
        Transform scroll = GameObject.Find("QuestScroll").transform;
        // The third row of the quest list is the upgrade quest. Its count must survive the
        // restart.
        QuestItem upgrades = scroll.GetChild(2).GetComponent<QuestItem>();
        Assert.Equal(("Necromancer upgrade 5 times", "1"), (upgrades.QuestDescription.text, upgrades.curcount.text));
        Assert.Contains("curcount: " + kills, Play.Do("show QuestScreen"));
    }

    [Fact]
    public void GradeSevenUnitRegistersInCollection()
    {
        Play.Game();
        // Id 5 is added at grade 7 and id 6 at grade 6. Only the grade 7 entry, index 4, turns
        // active, and index 5 stays off.
        Inventory.instance.AddItem(5, false, false, 7, 0);
        Inventory.instance.AddItem(6, false, false, 6, 0);
        Play.Do("wait 0.1");
        Assert.True(CollectionManager.instance.List[4].active);
        Assert.False(CollectionManager.instance.List[5].active);
        // Registering shows translated info text number 17.
        Assert.Equal(TranslationManager.instance.textInfo[17], CostManager.instance.infoText.text);

        Play.Restart();
        // The entry stays active after the restart and reports plus level 2.
        Assert.Equal((true, 2), (CollectionManager.instance.List[4].active, CollectionManager.instance.List[4].plusLevel));
        Play.Do("tap BagButton", "tap ItemData(Clone)");
        Item item = itemDatabase().FetchItemByID(5);
        // The bag's attack text is the grade 7 value from CalculateAB plus 100.
        Assert.Equal((Inventory.instance.CalculateAB(item.Att, 1, 7) + 100).ToString(), UIManager.instance.BagAbilityScreen.GetComponent<AbilityReceive>().attText.text);

        // A member of it raised from a grave gets the collection bonus too.
        SummonManager.instance.curMp = SummonManager.instance.maxMp;
        UnitManager.instance.GraveGenerate(Vector3.zero, 5);
        Play.Do("tap Grave(Clone)", "wait 0.6");
        PlayerParams unit = GameObject.FindWithTag("Unit").GetComponent<PlayerParams>();
        // A unit raised from the grave for id 5 gets 1000 extra HP and 500 extra attack on top of
        // the item's base stats.
        Assert.Equal((item.Hp + 1000, item.Att + 500), (unit.maxHp, unit.attackMin));

        // It keeps it when another member joins and every unit is rebuilt.
        SummonManager.instance.curMp = SummonManager.instance.maxMp;
        UnitManager.instance.GraveGenerate(Vector3.zero, 2);
        Play.Do("tap Grave(Clone)", "wait 0.6");
        // The same unit object is checked again after a second grave for id 2.
        Assert.Equal((item.Hp + 1000, item.Att + 500), (unit.maxHp, unit.attackMin));
    }

    [Fact]
    public void CashShopShowsGoldBonusAndAdsGiveRewards()
    {
        Play.Game();
        Play.Do("tap CashShopButton");
        // The shop shows a gold bonus of 1000.
        Assert.Contains("goldBonusText: 1000", Play.Do("show CashShopScreen"));

        // With no ready ad the tap grants no summon bonus time.
        Play.Do("tap SummonBonusAD");
        Assert.Equal(0, CashShopManager.instance.summonBonusTime);
        try
        {
            // Ready is set to true, but a Skipped result still grants nothing.
            Advertisement.testReady = true;
            Advertisement.testResult = ShowResult.Skipped;
            Play.Do("tap SummonBonusAD");
            Assert.Equal(0, CashShopManager.instance.summonBonusTime);
            Advertisement.testResult = ShowResult.Finished;
            Play.Do("tap SummonBonusAD");
            Assert.Equal(0, CostManager.instance.diacost);
            // A finished ad grants 300 seconds of summon bonus and no diamonds.
            Assert.Equal(300, CashShopManager.instance.summonBonusTime);

            // The event chest's gem panel plays its ad for 15 diamonds.
            Play.Do("call UIManager.StageScreenOpen", "tap StageRow(Clone)");
            OpenGemPanel();
            Play.Do("tap EventChestAD");
            // The chest's ad pays 15 diamonds and closes the panel.
            Assert.Equal(15, CostManager.instance.diacost);
            Assert.False(UIManager.instance.EventChestScreen.activeSelf);
        }
        finally
        {
            // Resetting the hook here keeps later steps from seeing a ready ad, even when an
            // assertion fails.
            Advertisement.testReady = false;
        }
        // The ad pass is set only in memory below, so no ADPass key may be saved.
        Assert.False(PlayerPrefs.HasKey("ADPass"));

        // With the ad pass the panel pays at once, and closes as after an ad, so it pays once.
        ADManager.instance.adPass = 1;
        OpenGemPanel();
        // The second tap finds the panel already closed. The total only grows from 15 to 30, paid
        // once.
        Play.Do("tap EventChestAD", "tap EventChestAD");
        Assert.Equal(30, CostManager.instance.diacost);
        Assert.False(UIManager.instance.EventChestScreen.activeSelf);
        // With the bonus time running, the same dice roll one grade higher.
        Assert.Equal(RolledGrade(false) + 1, RolledGrade(true));

        // It counts down each second and then ends.
        Play.Do("wait 2");
        // From 300, two seconds leave 298.
        Assert.Equal(298, CashShopManager.instance.summonBonusTime);
        CashShopManager.instance.summonBonusTime = 1;
        Play.Do("wait 1");
        // From 1, one second reaches 0 and it goes no lower.
        Assert.Equal(0, CashShopManager.instance.summonBonusTime);
    }

    /// <summary>Taps the stage's chest until it opens the gem panel instead of the gold one.</summary>
    static void OpenGemPanel()
    {
        EventUnit chest = GameObject.Find("Chest").GetComponent<EventUnit>();
        while (!UIManager.instance.EventChestScreen.activeSelf)
        {
            // Resets the chest before each try so OpenUI can open it again.
            chest.ResetalreadyOpen();
            chest.OpenUI();
        }
    }

    /// <summary>The grade a unit from the field rolls on entering the bag, on the same dice each time.</summary>
    static int RolledGrade(bool bonus)
    {
        // The bonus time is saved and restored around the roll, so the caller's countdown is left
        // as it was.
        int saved = CashShopManager.instance.summonBonusTime;
        if (!bonus) CashShopManager.instance.summonBonusTime = 0;
        // Seeding with 3 makes the bonus and no-bonus calls roll identical dice.
        Random.InitState(3);
        Inventory.instance.AddItem(2, false, false, 0, 0);
        CashShopManager.instance.summonBonusTime = saved;
        int grade = 0;
        foreach (GameObject slot in Inventory.instance.slots)
        {
            ItemData data = slot.GetComponentInChildren<ItemData>();
            // The last slot holding an ItemData wins, so this reads the newest unit when it fills
            // the last used slot.
            if (data != null) grade = data.ranGrade;
        }
        return grade;
    }

    static ItemDatabase itemDatabase()
    {
        // Looks up the scene object named ItemDatabase on each call.
        return GameObject.Find("ItemDatabase").GetComponent<ItemDatabase>();
    }
}
