/*
 * Checks monster units through the Play harness: the bag of slots that AddItem fills, graves that
 * time out, and the unit screen's lock, sell and add to members. It also covers member grades
 * bought with diamonds, member slots, the mix box, the gem shop and the level rows. The helpers
 * read the ItemData in a bag slot, press a button and let a short wait pass, and read the info
 * message. Two more summon a unit from a pooled grave with full mana and find a member's row by
 * unit id. Play.Restart checks that saved bag contents, bonuses and shop state come back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UnitsTests
{
    static ItemData BagUnit(int slot)
    {
        return Inventory.instance.slots[slot].GetComponentInChildren<ItemData>();
    }

    /// <summary>Presses the button on the object, as a tap on it does.</summary>
    static void Press(Component c)
    {
        c.GetComponent<Button>().onClick.Invoke();
        // The 0.02 s wait lets the game run on before the caller reads the result.
        Play.Do("wait 0.02");
    }

    static string Info()
    {
        return CostManager.instance.infoText.text;
    }

    /// <summary>Summons unit id from a grave with mana enough, as Grave.Revive does.</summary>
    static void Summon(int id)
    {
        GameObject grave = UnitManager.instance.graves.GetPooledObject();
        grave.SetActive(true);
        // Full mana keeps the summon from being refused for lack of mana.
        SummonManager.instance.curMp = SummonManager.instance.maxMp;
        SummonManager.instance.GetSummonMana(id, Vector3.zero, grave);
        Play.Do("wait 0.1");
    }

    static UpgradeData Member(int id)
    {
        foreach (GameObject row in UpgradeManager.instance.UpgradeDatas)
        {
            // A linear search by unit id; null means the unit is not a member.
            if (row.GetComponent<UpgradeData>().id == id) return row.GetComponent<UpgradeData>();
        }
        return null;
    }

    [Fact]
    public void BagFillsFreeSlotsSavesUnitsAndBuysSlot()
    {
        Play.Game();
        Inventory inv = Inventory.instance;
        inv.AddItem(5, false, false, 3, 1);
        inv.AddItem(7, true, false, 2, 0);
        Play.Do("wait 0.1");
        ItemData rolled = BagUnit(1);
        // Slot 0 holds unit 5 at grade 3, locked, and the second unit's bonuses are kept in rolled
        // to compare after a restart.
        Assert.Equal((5, 3, 1), (BagUnit(0).id, BagUnit(0).ranGrade, BagUnit(0).itemLock));
        Assert.Equal("2", UIManager.instance.curBagSlot.text);
        // Slots 2 to 39 fill the 40-slot bag, so the next unit is refused with the full message.
        for (int i = 2; i < 40; i++) inv.AddItem(1, false, false, 1, 0);
        inv.AddItem(2, false, false, 1, 0);
        Play.Do("wait 0.1");
        Assert.Equal("The bag slot is full.", Info());
        Assert.Equal("40", UIManager.instance.curBagSlot.text);

        // After a restart all 40 units are back, with slot 0's grade and lock and slot 1's five
        // bonuses unchanged.
        Play.Restart();
        Assert.Equal(40, Inventory.instance.curslotAmount);
        Assert.Equal((5, 3, 1), (BagUnit(0).id, BagUnit(0).ranGrade, BagUnit(0).itemLock));
        Assert.True(BagUnit(0).itemLockImage.activeSelf);
        ItemData loaded = BagUnit(1);
        Assert.Equal((7, 2), (loaded.id, loaded.ranGrade));
        Assert.Equal((rolled.attPlus, rolled.hpPlus, rolled.hpRe, rolled.attSpeed, rolled.moveSpeed), (loaded.attPlus, loaded.hpPlus, loaded.hpRe, loaded.attSpeed, loaded.moveSpeed));

        // A bag of 40 slots sells its 41st for (40 - 34) * 10 diamonds.
        Play.Do("tap BagButton", "tap BuyBagSlotButton", "tap BuyBagSlot");
        Assert.Equal(TranslationManager.instance.textInfo[10], CostManager.instance.notEnoughText.text);
        Assert.Equal(40, Inventory.instance.slots.Count);
        // Of 100 diamonds the slot costs 60, leaving 40. The bag then has 41 slots, saved and
        // shown, and the next unit goes to the new slot 40.
        CostManager.instance.AddToDia(100);
        Play.Do("tap BuyBagSlot");
        Assert.Equal(40, CostManager.instance.diacost);
        Assert.Equal(41, Inventory.instance.slots.Count);
        Assert.Equal(41, PlayerPrefs.GetInt("BagSlotCount"));
        Assert.Equal("41", UIManager.instance.MaxBagSlot.text);
        Inventory.instance.AddItem(2, false, false, 1, 0);
        Play.Do("wait 0.1");
        Assert.Equal(2, BagUnit(40).id);
    }

    [Fact]
    public void GravesThatTimeOutSometimesBagTheirUnit()
    {
        Play.Game();
        for (int i = 0; i < 20; i++) UnitManager.instance.GraveGenerate(new Vector3(i, 0, 0), 3);
        Play.Do("wait 10.1");
        int bagged = Inventory.instance.curslotAmount;
        // 10.1 s after 20 graves of unit 3 appear, only some have put their unit in the bag; the
        // range 2 to 12 allows for chance.
        Assert.InRange(bagged, 2, 12);
        Assert.Equal(3, BagUnit(0).id);
        Assert.Equal(bagged.ToString(), UIManager.instance.curBagSlot.text);
        Assert.Equal(bagged, Inventory.instance.items.FindAll(item => item.ID == 3).Count);
    }

    [Fact]
    public void UnitScreenShowsLocksSellsAndAddsToMembers()
    {
        Play.Game();
        Inventory inv = Inventory.instance;
        inv.AddItem(4, true, false, 3, 0);
        inv.AddItem(4, false, false, 2, 0);
        Play.Do("wait 0.1");
        ItemData unit = BagUnit(0);
        Press(unit);
        AbilityReceive screen = UIManager.instance.BagAbilityScreen.GetComponent<AbilityReceive>();
        Assert.True(screen.gameObject.activeSelf);
        // Unit 4 (tier 3: attack 54, HP 360) at grade 3 doubles its stats.
        Assert.Equal(("108", "720", "C"), (screen.attText.text, screen.hpText.text, screen.gradeText.text));
        string[] labels = TranslationManager.instance.unitAB;
        int[] bonus = { unit.attPlus, unit.hpPlus, unit.hpRe, unit.attSpeed, unit.moveSpeed };
        // Each nonzero bonus shows on its own line as label i + 1 followed by its value; a zero
        // bonus leaves its label out.
        for (int i = 0; i < bonus.Length; i++)
        {
            if (bonus[i] != 0) Assert.Contains("\n" + labels[i + 1] + bonus[i], screen.AbilityText.text);
            else Assert.DoesNotContain(labels[i + 1], screen.AbilityText.text);
        }

        // Locking saves Item_Lock0 as 1, and the sell tap is then refused with no sell screen.
        // Unlocking lets the sale go on.
        Play.Do("tap BagUnitLock", "tap BagUnitSell");
        Assert.Equal((1, 1), (unit.itemLock, PlayerPrefs.GetInt("Item_Lock0")));
        Assert.Equal("The monster is locked.", Info());
        Assert.False(UIManager.instance.UnitSellScreen.activeSelf);
        Play.Do("tap BagUnitLock", "tap BagUnitSell");
        Assert.Equal(0, unit.itemLock);
        Assert.True(UIManager.instance.UnitSellScreen.activeSelf);
        Assert.Equal(unit.gold.ToString(), UIManager.instance.UnitSellGold.text);
        // Selling pays the unit's gold, empties slot 0 to ID -1 and clears its saved ID.
        Play.Do("tap UnitSellYes");
        Assert.Equal(unit.gold, CostManager.instance.goldcost);
        Assert.Equal((-1, 0, "1"), (inv.items[0].ID, PlayerPrefs.GetInt("Item_ID0"), UIManager.instance.curBagSlot.text));

        Press(BagUnit(1));
        // Unit 4 at grade 2 becomes a member and leaves the bag, which empties it.
        Play.Do("tap BagUnitAdd");
        Assert.Equal("Added to member slots!", Info());
        Assert.Equal(2, Member(4).ranGrade);
        Assert.Equal("0", UIManager.instance.curBagSlot.text);
        inv.AddItem(4, false, false, 1, 0);
        Play.Do("wait 0.1");
        Press(BagUnit(0));
        Play.Do("tap BagUnitAdd");
        // A second unit of kind 4 is refused as a member and stays in the bag.
        Assert.Equal("The same kind of monster is already in the member slot.", Info());
        Assert.Equal(1, inv.curslotAmount);
    }

    [Fact]
    public void SummonMakesMemberWhoseGradeRisesForDiamonds()
    {
        Play.Game();
        Summon(9);
        UpgradeData member = Member(9);
        // One summon fills one member slot at grade 1 and saves Member9.
        Assert.Equal((1, 1, 1), (UpgradeManager.instance.curUpgradeSlot, member.ranGrade, PlayerPrefs.GetInt("Member9")));

        CostManager.instance.AddToDia(2000);
        Press(member);
        Play.Do("tap MemberUpgrade");
        Assert.Equal(2, member.ranGrade);
        // Grade 2 costs 50 of 2000 diamonds.
        Assert.Equal(1950, CostManager.instance.diacost);
        for (int i = 0; i < 6; i++) Play.Do("tap MemberUpgrade");
        // 50 + 100 + ... + 300 diamonds take grade 1 to grade 7 (G); no grade comes after it.
        Assert.Equal((7, "G", 950), (member.ranGrade, UIManager.instance.UnitAbilityScreen.GetComponent<AbilityReceive>().gradeText.text, CostManager.instance.diacost));
        Assert.Equal(7, PlayerPrefs.GetInt("Member_Grade9"));
    }

    [Fact]
    public void FullMembersRefuseBoughtSlotTakesOneAndRemovedMemberLeaves()
    {
        Play.Game();
        // Six summons fill the six member slots, so the bag unit is refused.
        for (int id = 1; id <= 6; id++) Summon(id);
        Assert.Equal(6, UpgradeManager.instance.curUpgradeSlot);
        Inventory.instance.AddItem(10, false, false, 1, 0);
        Play.Do("wait 0.1");
        Press(BagUnit(0));
        Play.Do("tap BagUnitAdd");
        Assert.Equal("Member slot is full. Exclude existing members or increase slot.", Info());

        CostManager.instance.AddToDia(4000);
        // The seventh slot costs 3600 of 4000 diamonds, after which the refused unit can be added.
        Play.Do("call MainManager.AddToSolt1");
        Assert.Equal((7, 7, 400), (SummonManager.instance.slotCount, PlayerPrefs.GetInt("MemberslotCount"), CostManager.instance.diacost));
        Play.Do("tap BagUnitAdd");
        Assert.Equal(7, UpgradeManager.instance.curUpgradeSlot);

        GameObject unit3 = System.Array.Find(UnitManager.instance.SaveUnits, u => u.GetComponent<PlayerParams>().unitNum == 3);
        Press(Member(3));
        // Removing member 3 drops its row, clears Member3 and turns its unit off, and a frame
        // later the level list has 6 rows.
        Play.Do("tap MemberRemove", "tap MemberRemoveYes");
        Assert.Null(Member(3));
        Assert.Equal((6, 0), (UpgradeManager.instance.curUpgradeSlot, PlayerPrefs.GetInt("Member3")));
        Assert.False(unit3.activeSelf);
        Play.Do("wait 0.1");
        Assert.Equal(6, LevelManager.instance.scroll.transform.childCount);
    }

    [Fact]
    public void MixBoxTurnsNineLikeUnitsIntoOneOfNextGrade()
    {
        Play.Game();
        Inventory inv = Inventory.instance;
        for (int i = 0; i < 9; i++) inv.AddItem(6, false, false, 2, 0);
        // Nine grade 2 units of kind 6 fill the box, and a tenth unit at grade 7 tries the G
        // grade.
        inv.AddItem(6, false, false, 7, 0);
        Play.Do("wait 0.1", "tap MixBoxButton");
        for (int i = 0; i < 3; i++) Press(BagUnit(i));
        // Three picked units give a chance of 30, and all nine give 100.
        Assert.Equal("30", MixBox.instance.probabilitytext.text);
        for (int i = 3; i < 9; i++) Press(BagUnit(i));
        Assert.Equal("100", MixBox.instance.probabilitytext.text);
        Press(BagUnit(9));
        Assert.Equal("Can not Mix a G rating.", Info());
        // The grade 7 unit is refused and stays unchecked.
        Assert.False(BagUnit(9).checkOn);

        Play.Do("tap MixUnits");
        // The nine are used up for one grade 3 unit in slot 0. Slot 9's grade 7 unit stays, and
        // the box closes.
        Assert.Equal(2, inv.curslotAmount);
        Assert.Equal((6, 3), (BagUnit(0).id, BagUnit(0).ranGrade));
        Assert.Equal((6, 7), (BagUnit(9).id, BagUnit(9).ranGrade));
        Assert.False(inv.mixboxOn);
    }

    [Fact]
    public void MixBoxRefusesOtherKindsAndFailedMixUsesUnits()
    {
        Play.Game();
        Inventory inv = Inventory.instance;
        inv.AddItem(6, false, false, 2, 0);
        inv.AddItem(6, false, false, 2, 0);
        inv.AddItem(8, false, false, 2, 0);
        inv.AddItem(6, false, false, 3, 0);
        Play.Do("wait 0.1", "tap MixBoxButton", "tap ItemData(Clone) 1", "tap ItemData(Clone) 2", "tap ItemData(Clone) 3");
        // The third pick is unit 8, so it is refused and the chance stays 0.
        Assert.Equal("Can not Mix without same unit, same grade.", Info());
        Assert.Equal("0", MixBox.instance.probabilitytext.text);
        // A mix refused for another kind uses up nothing and empties the box.
        Play.Do("tap MixUnits");
        Assert.Equal(4, inv.curslotAmount);
        Assert.All(MixBox.instance.slotsNum, n => Assert.Equal(999, n));

        // A chance of 0 always fails, and a failed mix uses up the boxed units all the same.
        Play.Do("tap ItemData(Clone) 1", "tap ItemData(Clone) 2", "tap MixUnits");
        Assert.Equal("Rating up failed.", CostManager.instance.aniText.text);
        Assert.Equal(2, inv.curslotAmount);
        // The grade 3 unit of kind 6 in slot 3 was never picked and is kept.
        Assert.Equal(3, BagUnit(3).ranGrade);
    }

    [Fact]
    public void GemShopSellsUnitsKeepsSoldSlotsAndRefreshes()
    {
        Play.Game();
        GambleManager shop = GambleManager.instance;
        foreach (Item offer in shop.Gambles)
        {
            // Each offer must be in its tier's item list.
            Assert.Contains(shop.gambleItemClass_T[offer.GambleTeir].gambleItems_T, g => g.UnitId == offer.ID);
        }
        CostManager.instance.AddToDia(25);
        Play.Do("tap GambleButton");
        GambleData first = shop.Gambleslots[0].GetComponentInChildren<GambleData>();
        Press(first.thisBuyButton);
        // The first offer costs 10 of 25 diamonds and puts its unit in the bag at grade 1.
        Assert.Equal(15, CostManager.instance.diacost);
        Assert.Equal((first.id, 1), (BagUnit(0).id, BagUnit(0).ranGrade));
        int[] offered = System.Array.ConvertAll(shop.Gambles.ToArray(), item => item.ID);

        // Restarted with 5 s left on the saved refresh timer.
        PlayerPrefs.SetInt("GambleCoolTime", 5);
        Play.Restart();
        shop = GambleManager.instance;
        Play.Do("tap GambleButton");
        // The saved offers come back in order. The bought slot stays disabled and the others can
        // be bought.
        Assert.Equal(offered, System.Array.ConvertAll(shop.Gambles.ToArray(), item => item.ID));
        Assert.False(shop.Gambleslots[0].GetComponentInChildren<GambleData>().thisBuyButton.interactable);
        Assert.True(shop.Gambleslots[1].GetComponentInChildren<GambleData>().thisBuyButton.interactable);

        Play.Do("wait 5");
        // When the 5 s run out the offers refresh: sold marks clear, every slot can be bought and
        // the timer starts again near 600 s.
        Assert.Equal(0, PlayerPrefs.GetInt("GambleSlot0"));
        Assert.Equal(0, PlayerPrefs.GetInt("AllBuyItemsNum"));
        Assert.True(shop.Gambleslots[0].GetComponentInChildren<GambleData>().thisBuyButton.interactable);
        Assert.InRange(PlayerPrefs.GetInt("GambleCoolTime"), 598, 600);

        // The reset button waits for the next tick of the timer after a refresh.
        Play.Do("wait 1", "tap gambleResetButton");
        // The reset costs 10, leaving 5, and starts the timer again at 10:00. A second reset with
        // 5 diamonds is refused and spends nothing.
        Assert.Equal(5, CostManager.instance.diacost);
        Assert.Equal("10:00", shop.gambleResetTime.text);
        Play.Do("wait 1", "tap gambleResetButton");
        Assert.Equal("Not enough diamonds.", CostManager.instance.notEnoughText.text);
        Assert.Equal(5, CostManager.instance.diacost);

        // Buying the last slot brings a new offer for nothing.
        CostManager.instance.AddToDia(60);
        foreach (GameObject slot in shop.Gambleslots) Press(slot.GetComponentInChildren<GambleData>().thisBuyButton);
        // Of 65 diamonds the slots cost 60 in all, and after the last purchase every slot can be
        // bought again.
        Assert.Equal(5, CostManager.instance.diacost);
        Assert.All(shop.Gambleslots, slot => Assert.True(slot.GetComponentInChildren<GambleData>().thisBuyButton.interactable));
    }

    [Fact]
    public void LevelRowsRaiseLevelsAndSellMembers()
    {
        Play.Game();
        Summon(3);
        LevelManager levels = LevelManager.instance;
        Assert.Equal(UnitManager.instance.SaveUnits.Length, levels.scroll.transform.childCount);
        LevelUp row = levels.scroll.transform.GetChild(0).GetComponent<LevelUp>();
        // Each saved unit has one level row; the first row is unit 3, Cat, at level 1.
        Assert.Equal(("1", "Cat"), (row.levelCount.text, row.UnitName.text));
        // Unit 3 at level 1: attack 4 * 9 + 3 + 2 = 41; level 2 has 36 + 6 + 8 = 50.
        Assert.Equal(("41", "9"), (row.attack.text, row.plusatt.text));

        Press(row.thisButton);
        // One press raises the row to level 2 with attack 50 and saves a cat count of 2.
        Assert.Equal(("2", "50"), (row.levelCount.text, row.attack.text));
        Assert.Equal(2, PlayerPrefs.GetInt("CollCountCat"));

        Press(row.sellButton);
        // The sale pays level 2 * unit 3 * 2 gold and the member leaves with its row.
        Assert.Equal(12, CostManager.instance.goldcost);
        Assert.Null(Member(3));
        // The sold member's row leaves the level list, which is then empty.
        Assert.Equal(0, levels.scroll.transform.childCount);
    }
}
