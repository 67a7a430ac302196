/*
 * Drives one item's detail panel, acting on the shared managers through their singleton instances.
 * The lock, sell and add-to-slot actions follow the item's lock state, and the stored upgrade
 * grade can be raised for diamonds. Lock state is kept in two places: itemLock here and the item's
 * own data, through ItemData.LockThisItem. Moving an item to an upgrade slot first adds it to
 * UpgradeManager, then clears its inventory slot and saves the inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityReceive : MonoBehaviour
{
    public Item item;
    public UpgradeData upgradeData;
    public ItemData itemData;
    public int amount;
    public int slot;

    public int Level;
    public int id;
    public int curAtt;
    public int curHp;
    public int diaCost;

    public Image UpgradeIcon;

    public Button thisButton;
    public Button removeThisButton;

    public GameObject LockOn;
    public GameObject LockOff;
    public int itemLock;
    public bool lockthis;
    
    public Text levelText;
    public Text gradeText;
    public Text costText;
    public Text attText;
    public Text hpText;
    public Text plusattText;
    public Text plushpText;

    public Text plusSkillattText;
    public Text plusSkillhpText;

    public GameObject plus01;
    public GameObject plus02;
    public Text nameText;
    public Text AbilityText;
    public string Title;
    public int ranGrade;

    public void CloseButton()
    {
        UIManager.instance.UnitOutScreen.SetActive(true);
    }

    public void UpgradeButton()
    {
        
        // The grade stops rising once it reaches 7; a grade of 7 or more, or too few diamonds,
        // does nothing and shows no message.
        if(upgradeData.ranGrade < 7)
        {
            // Equal amounts pass, so a cost of 20 with exactly 20 diamonds is paid and leaves 0.
            if (diaCost <= CostManager.instance.diacost)
            {
                CostManager.instance.SubToDia(diaCost);
                upgradeData.ranGrade++;

                // Called after the grade is raised, so it runs with the new grade.
                upgradeData.AbilityReceiveButton();

            }
        }

    }

    
    public void LockButtonUpdate()
    {
        

        // Only 0 and 1 are handled; any other value leaves both lock objects as they are.
        if (itemLock == 0)
        {
            LockOff.SetActive(true);
            LockOn.SetActive(false);
        }
        if (itemLock == 1)
        {
            LockOn.SetActive(true);
            LockOff.SetActive(false);
        }
    }

    public void LockButton()
    {
        // The item's own lock is toggled first; the local flag below then flips between 0 and 1 to
        // match the visible state.
        itemData.LockThisItem();

        if (itemLock == 0)
        {
            LockOff.SetActive(false);
            LockOn.SetActive(true);
            itemLock = 1;
        }
        else if (itemLock == 1)
        {
            LockOn.SetActive(false);
            LockOff.SetActive(true);
            itemLock = 0;
        }
    }

    public void RemoveButton()
    {
        upgradeData.RemoveButton();
        gameObject.SetActive(false);
    }

    public void SellThisButton()
    {
        // Locked items cannot be sold; they get the same message (entry 25) that AddUnit shows.
        if (itemLock == 0)
        {
            itemData.RemoveThisItemDataScreen();
            gameObject.SetActive(false);
        }
        else
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[25]);
        }

    }

    public void AddUnit()
    {
        if (itemLock == 0)
        {
            // The slots are full once the used count reaches the slot limit, for example 4 used of
            // 4.
            if (SummonManager.instance.slotCount <= UpgradeManager.instance.curUpgradeSlot)
            {
                CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[1]);
            }
            else if (UpgradeManager.instance.CheckIfMonInMember(id))
            {
                CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[2]);
            }
            else
            {
                CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[3]);
                // The item is added to the upgrade slots before its inventory slot is cleared, so
                // it is not removed from the bag if this step throws.
                UpgradeManager.instance.AddUpgradeItem(itemData.id, 1, true, itemData.slot);
                Inventory.instance.items[itemData.slot] = new Item();
                Destroy(itemData.gameObject);
                Inventory.instance.curslotAmount--;
                UIManager.instance.curBagSlot.text = "" + Mathf.Round(Inventory.instance.curslotAmount);
                Inventory.instance.SaveInventory();
                gameObject.SetActive(false);
            }
        }
        else
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[25]);
        }
        
    }
}
