/*
 * Drives the skill screen through the Play harness. Each test seeds saved values and starts the
 * game scene, then taps or invokes buttons and waits simulated seconds. It then reads skill slots,
 * costs, mana, units and texts from the game's singleton managers. Held builds the saved values
 * for skills already in slots, and Items and Shown read back the filled slots in slot order.
 * Reroll is the tap pair that rerolls, and Band gives the icon color expected for a level. Several
 * tests restart with Play.Launch(true) and compare what is shown before and after, to check that
 * skills, levels and locks come back from the saves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SkillsTests
{
    /// <summary>Saves that hold these skills (id, level) in the first slots, as a reroll leaves them.</summary>
    static (string, int)[] Held(params (int id, int level)[] skills)
    {
        // Skill i of the list puts its id under SkillManager{i}, an amount of 1 under
        // SkillAmount{i} and its level under Skill_Level{id}. For example, Held((4, 3), (9, 2))
        // gives SkillManager0 = 4, SkillAmount0 = 1, Skill_Level4 = 3, SkillManager1 = 9,
        // SkillAmount1 = 1 and Skill_Level9 = 2.
        var saves = skills.SelectMany((s, i) => new[] { ("SkillManager" + i, s.id), ("SkillAmount" + i, 1), ("Skill_Level" + s.id, s.level) }).ToList();
        // The count of skills is saved as the slot limit, so Held with six skills opens all six
        // slots.
        saves.Add(("Skill_skillLimit", skills.Length));
        return saves.ToArray();
    }

    static SkillData[] Items()
    {
        // Slots without a SkillData child are dropped, so the result is the filled slots in slot
        // order and its length counts the held skills.
        return SkillManager.instance.Skillslots.Select(s => s.GetComponentInChildren<SkillData>()).Where(d => d != null).ToArray();
    }

    static (int, string)[] Shown()
    {
        // Pairs each held id with its level label, the form compared across rerolls and restarts.
        return Items().Select(d => (d.id, d.levelText.text)).ToArray();
    }

    static void Reroll()
    {
        // The reset button asks first, and the second tap confirms the reroll.
        Play.Do("tap SkillResetButton", "tap SkillResetYes");
    }

    static Color Band(int level)
    {
        int[] tops = { 15, 30, 45, 60, 75, 99, 100 };
        Color32[] colors = { new Color32(255, 255, 255, 255), new Color32(142, 203, 46, 255), new Color32(248, 214, 92, 255),
            new Color32(61, 120, 230, 255), new Color32(110, 97, 229, 255), new Color32(255, 119, 66, 255), new Color32(200, 31, 61, 255) };
        // The first upper bound at or above the level picks the color: level 3 gives index 0,
        // level 30 gives index 1 and level 100 gives the last. A level above 100 matches no bound,
        // so FindIndex gives -1 and the indexing throws.
        return colors[tops.ToList().FindIndex(t => level <= t)];
    }

    [Fact]
    public void RerollOpensSlotsShowsSkillsAndKeepsThemAfterRestart()
    {
        // With 200 diamonds the first reroll opens one slot and leaves 180, so each reroll costs
        // 20. Six more rerolls open all six slots and leave 200 - 7 * 20 = 60.
        Play.Game(("Dia", 200), ("StageGradeLimit", 3));
        Reroll();
        Assert.Single(Items());
        Assert.Equal(180, CostManager.instance.diacost);
        Assert.Equal(TranslationManager.instance.textInfo[16], CostManager.instance.infoText.text);
        for (int i = 0; i < 6; i++) Reroll();
        Assert.Equal(6, Items().Length);
        Assert.Equal(60, CostManager.instance.diacost);

        foreach (SkillData d in Items())
        {
            // The level comes from the manager's record for the item's slot, so the checks compare
            // each slot's UI with the stored state.
            int level = SkillManager.instance.Skills[d.slot].Level;
            Assert.Equal(TranslationManager.instance.skillName[d.id], d.titleText.text);
            Assert.Equal(TranslationManager.instance.skillDescription[d.id], d.skillDescription.text);
            Assert.Equal(level.ToString(), d.levelText.text);
            // Ids 11 and up show no mana cost; the rest cost ten per level, so a level 3 skill
            // shows 30.
            Assert.Equal(d.id >= 11 ? "" : (level * 10).ToString(), d.mpText.text);
            Assert.Equal(Band(level), d.SkillIcon.GetComponent<UnityEngine.UI.Image>().color);
            // Each held skill must also have its own SkillButton{id} object active.
            Assert.True(GameObject.Find("SkillButton" + d.id).activeSelf);
        }
        // At least one of the six rolls must come out above level 1.
        Assert.Contains(Items(), d => d.levelText.text != "1");

        (int, string)[] before = Shown();
        // Play.Launch(true) starts again from the saves. After 4.5 s the game must be back in the
        // Game scene with the same ids and levels in the same slots.
        Play.Launch(true);
        Play.Do("wait 4.5");
        Assert.Equal("Game", Engine.sceneName);
        Assert.Equal(before, Shown());
    }

    [Fact]
    public void RerollRefusedWithoutDiamondsOrWhenAllLocked()
    {
        // All six slots are open, so locking every skill leaves nothing to reroll.
        Play.Game(Held((4, 3), (9, 2), (0, 1), (1, 1), (2, 1), (3, 1)).Append(("Dia", 10)).ToArray());
        Reroll();
        // With 10 diamonds the reroll is refused with textInfo[10] and no slot changes.
        Assert.Equal(TranslationManager.instance.textInfo[10], CostManager.instance.notEnoughText.text);
        Assert.Equal(new[] { (4, "3"), (9, "2"), (0, "1"), (1, "1"), (2, "1"), (3, "1") }, Shown());

        // Diamonds are set high, so only the locks can refuse the next reroll.
        CostManager.instance.diacost = 100;
        // Clicking a skill's button toggles its lock.
        foreach (SkillData d in Items()) d.thisButton.onClick.Invoke();
        Play.Do("wait 2.5");
        Reroll();
        Assert.Equal(TranslationManager.instance.textInfo[29], CostManager.instance.notEnoughText.text);
        // A refusal because every skill is locked spends nothing.
        Assert.Equal(100, CostManager.instance.diacost);
    }

    [Fact]
    public void LockedSkillSurvivesRerollAndRestart()
    {
        Play.Game(Held((4, 30), (9, 2)).Append(("Dia", 100)).ToArray());
        SkillData meteor = Items()[0];
        // One click locks the skill and shows its lock image.
        meteor.thisButton.onClick.Invoke();
        Assert.True(meteor.lockthis);
        Assert.True(meteor.lockImage.activeSelf);

        Reroll();
        Assert.Equal((4, "30"), Shown()[0]);
        // Unity's bool conversion is false for a destroyed object, so this checks that the locked
        // item object was kept through the reroll.
        Assert.True(meteor);
        // The unlocked slot must draw a different skill from the one it held.
        Assert.NotEqual(9, Items()[1].id);
        // A new game's necromancer is level 1, which caps the rerolled skill.
        Assert.Equal("1", Items()[1].levelText.text);

        Play.Launch(true);
        Play.Do("wait 4.5");
        // Read again after the restart, the lock is still on; a second click clears it and hides
        // the image.
        meteor = Items()[0];
        Assert.True(meteor.lockthis);
        meteor.thisButton.onClick.Invoke();
        Assert.False(meteor.lockthis);
        Assert.False(meteor.lockImage.activeSelf);
    }

    [Fact]
    public void ActiveSkillSpendsManaStrikesEnemiesAndCoolsDown()
    {
        Play.Game(Held((4, 3)));
        SkillCreate.ActiveSkillList meteor = SkillCreate.instance.activeSkills[4];
        // At level 3, active skill 4 deals 24 damage.
        Assert.Equal(24, meteor.ActiveSkillDamage);
        // The skill starts out cooling down and becomes usable after 30 s.
        Assert.False(meteor.ActiveSkillButton.interactable);
        Play.Do("wait 30");
        Assert.True(meteor.ActiveSkillButton.interactable);

        // With no mana the tap is refused with textInfo[15] and the cooldown does not start.
        SummonManager.instance.curMp = 0;
        Play.Do("tap SkillButton4");
        Assert.Equal(TranslationManager.instance.textInfo[15], CostManager.instance.infoText.text);
        Assert.True(meteor.ActiveSkillButton.interactable);

        MonsterManager.instance.MonsterSpon(1, 1);
        Play.Do("wait 0.1");
        PlayerParams enemy = GameObject.FindWithTag("Enemy").GetComponent<PlayerParams>();
        // The spawned enemy gets 1000 HP so the damage of one strike can be read off.
        enemy.maxHp = enemy.curHp = 1000;
        SummonManager.instance.curMp = 50;
        Play.Do("tap SkillButton4");
        // A level 3 skill costs 3 * 10 = 30 mana, leaving 20 of 50; the range accepts up to 21.
        Assert.InRange(SummonManager.instance.curMp, 20f, 21f);
        Assert.False(meteor.ActiveSkillButton.interactable);
        Vector3 player = GameObject.FindWithTag("Player").transform.position;
        GameObject strike = Engine.Objects().First(g => g.name == "Meteor(Clone)");
        // The strike lands within 2.5 of the player across, and between 5 below and 3 above.
        Assert.InRange(strike.transform.position.x - player.x, -2.5f, 2.5f);
        Assert.InRange(strike.transform.position.y - player.y, -5f, 3f);

        // Moving the enemy onto the strike makes it hit, so 0.6 s later its HP is 1000 - 24 = 976.
        enemy.transform.position = strike.transform.position;
        Play.Do("wait 0.6");
        Assert.Equal(976, enemy.curHp);
        Play.Do("wait 0.5");
        // About a second after the cast the countdown shows 29 s left. Another 29 s make the
        // button usable and clear its text.
        Assert.Equal("00:29", meteor.ActiveSkillText.text);

        Play.Do("wait 29");
        Assert.True(meteor.ActiveSkillButton.interactable);
        Assert.Equal("", meteor.ActiveSkillText.text);
    }

    [Fact]
    public void RandomHealHealsAUnitOnceASecond()
    {
        Play.Game(Held((8, 4)).Concat(new[] { ("Member1", 1), ("Member_Grade1", 1) }).ToArray());
        // By 60 s the member unit is out, as the Unit lookup below needs.
        Play.Do("wait 60");
        PlayerParams unit = GameObject.FindWithTag("Unit").GetComponent<PlayerParams>();
        // Natural regeneration is zeroed so only the heal changes HP; one tick after the cast
        // gives 1 + 16 = 17.
        unit.HPRe = 0;
        unit.curHp = 1;
        SummonManager.instance.curMp = 50;
        Play.Do("tap SkillButton8", "wait 1");
        Assert.Equal(1 + 2 * 8, unit.curHp);
    }

    [Fact]
    public void BubbleShotTakesTheSkillDamageAsItsAttack()
    {
        Play.Game(Held((1, 3)));
        Play.Do("wait 30");
        SummonManager.instance.curMp = 50;
        // The harness output of the tap and the wait must report no error.
        Assert.DoesNotContain("Error", Play.Do("tap SkillButton1", "wait 0.5"));
        PlayerParams bubble = Engine.Objects().First(g => g.name == "Bubble(Clone)").GetComponent<PlayerParams>();
        // The bubble's minimum attack is the skill damage cut to an int.
        Assert.Equal((int)SkillCreate.instance.activeSkills[1].ActiveSkillDamage, bubble.attackMin);
    }

    [Fact]
    public void SummonSkillRaisesTenOneTimeUnits()
    {
        // Their kind is in the collection, but only members get its bonus.
        Play.Game(Held((0, 3)).Append(("Collection1", 1)).ToArray());
        Play.Do("wait 60");
        SummonManager.instance.curMp = 50;
        Play.Do("tap SkillButton0");
        // Only units flagged skillUnit are counted, which leaves out member units.
        UnitFSM[] raised = GameObject.FindGameObjectsWithTag("Unit").Select(u => u.GetComponent<UnitFSM>()).Where(u => u.skillUnit).ToArray();
        Assert.Equal(10, raised.Length);
        Assert.All(raised, u => Assert.Equal(30, u.GetComponent<PlayerParams>().attackMin));
    }

    [Fact]
    public void CooldownPassiveRerolledAwayGivesTheTimeBack()
    {
        Play.Game(Held((12, 2)).Append(("Dia", 100)).ToArray());
        // Passive 12 at level 2 shortens the cooldown of skill 4 from 30 s to 28 s. Rerolling the
        // passive away with 100 diamonds puts the 30 s back.
        Assert.Equal(28, SkillCreate.instance.activeSkills[4].ActiveSkillCoolCountMax);
        Reroll();
        Assert.DoesNotContain(Items(), d => d.id == 12);
        Assert.Equal(30, SkillCreate.instance.activeSkills[4].ActiveSkillCoolCountMax);
    }

    [Fact]
    public void PassiveTurnedOnWithNoUnitOutReachesMemberWhoJoinsLater()
    {
        Play.Game(Held((13, 2)).Concat(new[] { ("Item_ID0", 1), ("Item_Grade0", 1) }).ToArray());
        // Opens the bag, picks its one unit and adds it as a member while the passive is already
        // on.
        Play.Do("wait 1", "tap BagButton", "tap ItemData(Clone)", "tap BagUnitAdd");
        PlayerParams unit = GameObject.FindWithTag("Unit").GetComponent<PlayerParams>();
        Item item = UpgradeManager.instance.Upgradedatabase.FetchItemByID(1);
        // The member's attack must be its item attack at grade 1 plus the damage value of passive
        // 13.
        Assert.Equal(Inventory.instance.CalculateAB(item.Att, 1, 1) + (int)SkillCreate.instance.activeSkills[13].ActiveSkillDamage, unit.attackMin);
    }

    [Fact]
    public void BuffsAndHealsLastTheirTimeAndPassivesFollowTheSkills()
    {
        Play.Game(Held((5, 3), (14, 1), (9, 2)).Concat(new[] { ("Member1", 1), ("Member_Grade1", 1), ("Dia", 100) }).ToArray());
        Play.Do("wait 0.5");
        PlayerParams unit = GameObject.FindWithTag("Unit").GetComponent<PlayerParams>();
        AbilityReceive member = UIManager.instance.UnitAbilityScreen.GetComponent<AbilityReceive>();
        UpgradeData memberRow = UpgradeManager.instance.UpgradeDatas[0].GetComponent<UpgradeData>();
        // Passive 14 gives the member 10 extra max HP, and the member's ability screen lists the
        // same 10.
        Assert.Equal(10, unit.passivemaxHpSkillPlusReceive);
        memberRow.AbilityReceiveButton();
        Assert.Equal("10", member.plusSkillhpText.text);

        // A member who joins while the passive is held gets it too.
        SummonManager.instance.curMp = SummonManager.instance.maxMp;
        // With full mana, tapping the grave of unit 2 brings it in as a new member.
        UnitManager.instance.GraveGenerate(Vector3.zero, 2);
        Play.Do("tap Grave(Clone)", "wait 0.6");
        PlayerParams joined = GameObject.FindGameObjectsWithTag("Unit").Single(u => u.GetComponent<PlayerParams>().unitNum == 2).GetComponent<PlayerParams>();
        Assert.Equal(10, joined.passivemaxHpSkillPlusReceive);
        UpgradeManager.instance.UpgradeDatas.Single(row => row.GetComponent<UpgradeData>().id == 2).GetComponent<UpgradeData>().AbilityReceiveButton();
        Assert.Equal("10", member.plusSkillhpText.text);

        // After 90 s skill 5 can be cast. It adds 6 attack and places a buff object carrying
        // Destroyself under the unit, and the ability screen shows the 6.
        Play.Do("wait 90");
        int attack = unit.attackMin;
        SummonManager.instance.curMp = 50;
        Play.Do("tap SkillButton5");
        Assert.Equal(attack + 6, unit.attackMin);
        GameObject buff = unit.GetComponentInChildren<Destroyself>().gameObject;
        Assert.True(buff.activeInHierarchy);
        memberRow.AbilityReceiveButton();
        Assert.Equal("6", member.plusSkillattText.text);

        // Skill 9 at level 2 heals 10 HP and shows an active heal effect under the unit.
        unit.curHp -= 50;
        int hp = unit.curHp;
        SummonManager.instance.curMp = 50;
        Play.Do("tap SkillButton9");
        Assert.Equal(hp + 10, unit.curHp);
        Assert.NotNull(unit.transform.Cast<Transform>().FirstOrDefault(t => t.name == "HealEffect(Clone)" && t.gameObject.activeSelf));

        // 60 s later the buff has run out: attack is back to before and the buff object is
        // inactive.
        Play.Do("wait 60");
        Assert.Equal(attack, unit.attackMin);
        Assert.False(buff.activeInHierarchy);

        // With 100 diamonds and no locks, the reroll leaves passive 14 out, and its HP bonus falls
        // to 0 on both the unit and the screen.
        Reroll();
        Play.Do("wait 0.6");
        Assert.DoesNotContain(Items(), d => d.id == 14);
        Assert.Equal(0, unit.passivemaxHpSkillPlusReceive);
        memberRow.AbilityReceiveButton();
        Assert.Equal("0", member.plusSkillhpText.text);
    }
}
