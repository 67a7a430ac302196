using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Statics of this area that later areas may use: itemDatabase, the unit database object
    // (ItemDatabase + Units), made before Inventory. ui.BuyBagSlotScreen gets its buy button
    // (MainManager.AddToBagSolt1) in GameTown.
    static ItemDatabase itemDatabase;

    /// <summary>
    /// The units: database, bag, members, unit screens, mix box, gem shop and unit levels.
    /// </summary>
    static void GameUnits()
    {
        GameObject database = Build.Obj("ItemDatabase");
        database.AddComponent<Units>();
        itemDatabase = database.AddComponent<ItemDatabase>();

        // The bag, inside the bag screen, which UIManager keeps active.
        Inventory inventory = Build.Add<Inventory>("Inventory");
        inventory.database = itemDatabase;
        inventory.slotAmount = 40;
        inventory.slotPanel = Build.Obj("slotPanel", ui.Screen[2].transform);
        inventory.inventorySlot = Engine.Prefab(Build.Add<Slot>("Slot").gameObject);
        ItemData itemData = Build.Add<ItemData>("ItemData");
        itemData.gameObject.AddComponent<Button>().onClick.AddPersistentListener(itemData, "AbilityReceiveButton");
        inventory.inventoryItem = Engine.Prefab(Build.Fill(itemData).gameObject);
        Transform bag = ui.Screen[2].transform;
        Build.Button("MixBoxButton", bag, ui, "MixBoxScreenOpen");
        Build.Button("GambleButton", bag, ui, "GambleScreenOpen");
        Build.Button("BuyBagSlotButton", bag, ui, "BuyBagSlotScreenOpen");
        Build.Button("TierSellMenuButton", bag, ui, "TierSellMenuOpen");
        CloseButton("BuyBagSlotScreenClose", ui.BuyBagSlotScreen);

        // The members, inside the member screen.
        UpgradeManager upgrade = Build.Add<UpgradeManager>("UpgradeManager");
        upgrade.Upgradedatabase = itemDatabase;
        upgrade.upgradePanel = Build.Obj("upgradePanel", ui.Screen[1].transform);
        upgrade.upgradeSlot = Engine.Prefab(Build.Obj("UpgradeSlot"));
        UpgradeData member = Build.Add<UpgradeData>("UpgradeData");
        member.gameObject.AddComponent<Button>().onClick.AddPersistentListener(member, "AbilityReceiveButton");
        upgrade.upgradeItem = Engine.Prefab(Build.Fill(member).gameObject);

        // A bag unit's screen: add to the members, sell, lock.
        AbilityReceive bagAbility = ui.BagAbilityScreen.AddComponent<AbilityReceive>();
        Transform bagScreen = ui.BagAbilityScreen.transform;
        bagAbility.thisButton = Build.Button("BagUnitAdd", bagScreen, bagAbility, "AddUnit");
        bagAbility.removeThisButton = Build.Button("BagUnitSell", bagScreen, bagAbility, "SellThisButton");
        Build.Button("BagUnitLock", bagScreen, bagAbility, "LockButton");
        CloseButton("BagAbilityScreenClose", ui.BagAbilityScreen);
        Build.Fill(bagAbility);

        // The sell screen sells the unit ItemData.RemoveThisItemDataScreen put there.
        Build.Button("UnitSellYes", ui.UnitSellScreen.transform, inventory, "SellItemData");
        CloseButton("UnitSellScreenClose", ui.UnitSellScreen);

        // A member's screen: raise its grade, or remove it after the question on UnitOutScreen.
        AbilityReceive unitAbility = ui.UnitAbilityScreen.AddComponent<AbilityReceive>();
        Transform unitScreen = ui.UnitAbilityScreen.transform;
        unitAbility.thisButton = Build.Button("MemberUpgrade", unitScreen, unitAbility, "UpgradeButton");
        unitAbility.removeThisButton = Build.Button("MemberRemove", unitScreen, unitAbility, "CloseButton");
        CloseButton("UnitAbilityScreenClose", ui.UnitAbilityScreen);
        Build.Fill(unitAbility);
        Button unitOut = Build.Button("MemberRemoveYes", ui.UnitOutScreen.transform, unitAbility, "RemoveButton");
        Close unitOutClose = unitOut.gameObject.AddComponent<Close>();
        unitOutClose.thisScreen = ui.UnitOutScreen;
        unitOut.onClick.AddPersistentListener(unitOutClose, "CloseParentScreen");
        CloseButton("UnitOutScreenClose", ui.UnitOutScreen);

        Build.Fill(ui.TierUpScreen.AddComponent<TierUp>());

        // The mix box lives on its screen; its slots go into "BoxScroll" when it first opens.
        MixBox mix = ui.MixBoxScreen.AddComponent<MixBox>();
        Build.Obj("BoxScroll", ui.MixBoxScreen.transform);
        mix.inventorySlot = inventory.inventorySlot;
        Build.Button("MixUnits", ui.MixBoxScreen.transform, mix, "MixtheUnits");
        Build.Button("MixBoxClose", ui.MixBoxScreen.transform, ui, "MixBoxScreenOpen");
        Build.Fill(mix);

        // The gem shop: its manager runs the refresh timer even while the shop is closed.
        GambleManager gamble = Build.Add<GambleManager>("GambleManager");
        gamble.ItemDatabase = itemDatabase;
        gamble.gambleItemClass = new GambleManager.GambleItemClass[0];
        gamble.GamblePanel = Build.Obj("GamblePanel", ui.GambleScreen.transform);
        gamble.GambleSlot = Engine.Prefab(Build.Obj("GambleSlot"));
        GambleData gambleItem = Build.Add<GambleData>("GambleItem");
        gambleItem.thisBuyButton = Build.Button("thisBuyButton", gambleItem.transform, gambleItem, "AddthisGambleItem");
        Build.Fill(gambleItem).cost.text = "10";
        gamble.GambleItem = Engine.Prefab(gambleItem.gameObject);
        gamble.GambleSlotAmount = 6;
        gamble.gambleCoolCountMax = 600;
        gamble.gambleResetTime = Build.Add<Text>("gambleResetTime", ui.GambleScreen.transform);
        gamble.gambleResetButton = Build.Button("gambleResetButton", ui.GambleScreen.transform, gamble, "ResetGamble");
        Build.Button("GambleClose", ui.GambleScreen.transform, ui, "GambleScreenClose");

        // Unit levels: one row per member on the field, indexed by unit number 0 to 56, each named
        // as in the inspector.
        LevelManager levels = Build.Add<LevelManager>("LevelManager");
        levels.scroll = Build.Obj("LevelScroll", ui.Screen[1].transform);
        levels.button = Engine.Prefab(Build.Fill(Build.Add<LevelUp>("LevelUp")).gameObject);
        string[] names =
        {
            "", "Squirrel", "Rabbit", "Cat", "Slime", "Dwarf Girl", "Skeleton", "Bat", "Mummy", "Scorpion", "Ghost",
            "Shade", "Ice fairy", "Bigfoot", "Gagsi", "Musa", "Pythoness", "Guardian", "Fox", "Succubus", "Giant",
            "Skull Cap", "Anubis", "Dracula", "Nightmare", "Chiu", "Valkyrie", "Black cat", "Bongba", "Black Witch Lily", "Friend Roy",
            "Zeus", "Odin", "Osiris", "Hwan-In", "Gaia", "Praya", "Isis", "Margo", "Shadow", "Zombie",
            "Marionette", "lich", "Dragon", "Lucifer", "Sword Man", "Spear Man", "Mercenary", "Spear knight", "Red knight", "Golden Knight",
            "Black Knight", "Legendary Black Knight", "Legendary Wizard", "Legendary Mercenary", "Legendary Blue Knight", "Legendary White Knight"
        };
        levels.List = new LevelManager.LevelUpList[names.Length];
        for (int i = 0; i < levels.List.Length; i++)
        {
            levels.List[i] = new LevelManager.LevelUpList { unitname = names[i], unitnameScript = names[i], count = 1, buttoncount = 1, gain = 1f };
        }
    }
}
