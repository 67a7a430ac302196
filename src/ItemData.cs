/*
 * Drives one item tile in the inventory or the merge box. On start it reads the shared Inventory,
 * restores its lock icon and reports grade-7 items to CollectionManager. A click does one of two
 * things: it moves the item into or out of MixBox, whose slotsNum array maps each merge slot to an
 * inventory slot, or it fills the shared ability screen with the item's stats. Lock state, grade
 * and rolled stats are written to PlayerPrefs under keys ending in the slot number. Static helpers
 * turn a grade into its letter and color for this tile and for the screens it fills.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemData : MonoBehaviour
{
    /// <summary>
    /// Base definition whose Att and Hp feed the stat formulas and the sell-gold formula.
    /// </summary>
    public Item item;
    public int amount;
    /// <summary>
    /// Inventory slot index. It is the suffix of every PlayerPrefs key this class writes and the
    /// value stored in MixBox.slotsNum for a copy.
    /// </summary>
    public int slot;
    public int Level;
    public int id;
    public string Title;
    public int attPlus;
    public int hpPlus;
    public int hpRe;
    public int attSpeed;
    public int moveSpeed;
    /// <summary>
    /// Grade 1 to 7, read by GradeText and RarityColor; grade 7 items are kept out of the merge
    /// box.
    /// </summary>
    public int ranGrade;
    /// <summary>
    /// ReceiveAB saves RdAb01 through RdAb05 under the attPlus, hpPlus, hpRe, attSpeed and
    /// moveSpeed keys, in that order.
    /// </summary>
    public int RdAb01;
    public int RdAb02;
    public int RdAb03;
    public int RdAb04;
    public int RdAb05;
    public int baseAB;
    Vector2 offset;
    Inventory inv;
    public Sprite icon;
    public Image iconImage;
    public Text tier;
    public Text nameText;
    public GameObject check;
    /// <summary>
    /// True while this inventory item has a copy sitting in the merge box.
    /// </summary>
    public bool checkOn;
    /// <summary>
    /// Merge-box slot that holds the copy; it is set on both the original and the copy.
    /// </summary>
    public int curMixBoxSlot;
    public string nameString;
    /// <summary>
    /// Set only on merge-box copies, so clicking a copy removes it instead of adding another.
    /// </summary>
    public bool buttonChange;
    /// <summary>
    /// 0 means unlocked and 1 means locked; locked items cannot enter the merge box.
    /// </summary>
    public int itemLock;
    public GameObject itemLockImage;
    public int curStageGrade;
    public int gold;

    void Awake()
    {
    }
    void Start()
    {
        // Finds the Inventory by object name; inv is used later by the ability screen and the sell
        // screen.
        inv = GameObject.Find("Inventory").GetComponent<Inventory>();
        inv.SaveInventory();
        // Level is reset to 1 on every start, so CalculateAB below receives 1 unless something
        // changes it afterwards.
        Level = 1;

        if (itemLock == 1)
        {
            itemLockImage.SetActive(true);
        }
        if (ranGrade == 7)
        {
            CollectionManager.instance.NewMonActive(id);
        }
    }
    public void AbilityReceiveButton()
    {
        SoundManager.instance.UIButtonSound();
        // A merge-box copy was clicked. The slot is freed only if it still records an occupant.
        if (buttonChange)
        {
            if (MixBox.instance.slotsNum[curMixBoxSlot] != 999)
            {

                // 999 marks a free slot, the same value the search loop below looks for.
                MixBox.instance.slotsNum[curMixBoxSlot] = 999;
                MixBox.instance.ProbabilitySub();
                // Clears the check mark on the original item in the inventory slot this copy came
                // from, so that item can be added again.
                Inventory.instance.slots[slot].transform.GetChild(0).gameObject.GetComponentInChildren<ItemData>().check.SetActive(false);
                Inventory.instance.slots[slot].transform.GetChild(0).gameObject.GetComponentInChildren<ItemData>().checkOn = false;
                // Destroys this copy; RemoveThisItemData also writes 0 to the lock key for the
                // shared slot number.
                RemoveThisItemData();
            }
        }
        else
        {
            if (Inventory.instance.mixboxOn)
            {
                if (itemLock == 0)
                {
                    if (checkOn == false)
                    {
                        if (ranGrade != 7)
                        {
                            // Takes the first empty merge-box slot; if none is empty the loop ends
                            // without a break and no copy is made.
                            for (int i = 0; i < MixBox.instance.slotAmount; i++)
                            {
                                if (MixBox.instance.slotsNum[i] == 999)
                                {
                                    GameObject itemObj = Instantiate(Inventory.instance.inventoryItem);
                                    check.SetActive(true);
                                    checkOn = true;
                                    itemObj.transform.SetParent(MixBox.instance.slots[i].transform);
                                    ItemData mixBoxCopy = itemObj.GetComponent<ItemData>();
                                    mixBoxCopy.iconImage.sprite = icon;
                                    mixBoxCopy.icon = icon;
                                    mixBoxCopy.id = id;
                                    mixBoxCopy.nameText.text = nameString;
                                    mixBoxCopy.ranGrade = ranGrade;
                                    mixBoxCopy.tier.text = GradeText(ranGrade);
                                    mixBoxCopy.nameText.color = RarityColor(ranGrade);
                                    mixBoxCopy.tier.color = RarityColor(ranGrade);
                                    mixBoxCopy.buttonChange = true;
                                    
                                    itemObj.transform.localPosition = Vector3.zero;
                                    itemObj.transform.localScale = Vector3.one;
                                    // Records the grade and id of the most recently added item on
                                    // MixBox.
                                    MixBox.instance.firstTier = ranGrade;
                                    MixBox.instance.firstId = id;
                                    // Links the merge slot to the source inventory slot, and
                                    // ProbabilityAdd runs only after the slot is filled.
                                    MixBox.instance.slotsNum[i] = slot;
                                    mixBoxCopy.slot = slot;
                                    MixBox.instance.ProbabilityAdd();
                                    mixBoxCopy.curMixBoxSlot = i;
                                    curMixBoxSlot = i;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Grade 7 items show a notice instead of entering the merge box.
                            CostManager.instance.TextInfoScreen(TranslationManager.instance.NotEnoughCostInfo[11]);
                        }
                    }
                    else
                    {
                        // A checked item was clicked again, so its copy is destroyed and the slot
                        // it recorded is freed.
                        Destroy(MixBox.instance.slots[curMixBoxSlot].transform.GetChild(0).gameObject);
                        MixBox.instance.slotsNum[curMixBoxSlot] = 999;
                        MixBox.instance.ProbabilitySub();
                        check.SetActive(false);
                        checkOn = false;
                    }

                }
                else
                {
                    // Locked items only show a notice.
                    CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[25]);
                }
            }
            else
            {
                // The mix box is closed, so the shared ability screen is filled with this item's
                // values.
                UIManager.instance.BagAbilityScreen.SetActive(true);
                AbilityReceive abilityOject = UIManager.instance.BagAbilityScreen.GetComponent<AbilityReceive>();

                int returnatt = inv.CalculateAB(item.Att, Level, ranGrade);
                int returnhp = inv.CalculateAB(item.Hp, Level, ranGrade);
                // Each collection plusLevel above 1 adds 100 attack and 200 HP; for example,
                // plusLevel 3 adds 200 and 400. The list is indexed by id - 1, so id 1 reads entry
                // 0.
                returnatt += (CollectionManager.instance.List[id - 1].plusLevel - 1) * 100;
                returnhp += (CollectionManager.instance.List[id - 1].plusLevel - 1) * 200;
                abilityOject.attText.text = returnatt.ToString();
                abilityOject.hpText.text = returnhp.ToString();
                abilityOject.plusattText.text = attPlus.ToString();
                abilityOject.plushpText.text = hpPlus.ToString();
                abilityOject.nameText.text = Title.ToString();
                abilityOject.gradeText.text = GradeText(ranGrade);
                abilityOject.levelText.text = Level.ToString();
                abilityOject.id = id;
                abilityOject.UpgradeIcon.GetComponent<Image>().sprite = icon;
                abilityOject.gradeText.color = RarityColor(ranGrade);
                abilityOject.nameText.color = RarityColor(ranGrade);
                #region AbilityInformationUpdate
                string attPlusText = "\n" + TranslationManager.instance.unitAB[1] + attPlus.ToString();
                string hpPlusText = "\n" + TranslationManager.instance.unitAB[2] + hpPlus.ToString();
                string hpReText = "\n" + TranslationManager.instance.unitAB[3] + hpRe.ToString();
                string attSpeedText = "\n" + TranslationManager.instance.unitAB[4] + attSpeed.ToString();
                string moveSpeedText = "\n" + TranslationManager.instance.unitAB[5] + moveSpeed.ToString();


                // A zero bonus gets no line, so the panel lists only the bonuses the item has.
                if (attPlus == 0)
                {
                    attPlusText = string.Empty;
                }
                if (hpPlus == 0)
                {
                    hpPlusText = string.Empty;
                }
                if (hpRe == 0)
                {
                    hpReText = string.Empty;
                }
                if (attSpeed == 0)
                {
                    attSpeedText = string.Empty;
                }
                if (moveSpeed == 0)
                {
                    moveSpeedText = string.Empty;
                }
                // The translated header sits inside a rich-text color tag and is followed by the
                // non-empty bonus lines.
                string abilityInformation = "<color=#FFFB69FF>" + TranslationManager.instance.unitAB[0] + "</color>" + attPlusText + hpPlusText + hpReText + attSpeedText + moveSpeedText;
                abilityOject.AbilityText.text = abilityInformation;
                #endregion
                // The screen keeps a reference back to this item, and its lock buttons start from
                // the current lock state.
                abilityOject.itemData = this;
                if (itemLock == 0)
                {
                    abilityOject.LockOff.SetActive(true);
                    abilityOject.LockOn.SetActive(false);
                    abilityOject.itemLock = itemLock;
                }
                if (itemLock == 1)
                {
                    abilityOject.LockOn.SetActive(true);
                    abilityOject.LockOff.SetActive(false);
                    abilityOject.itemLock = itemLock;
                }
                abilityOject.LockButtonUpdate();
            }

        }

    }
    /// <summary>
    /// Toggles the lock and saves it at once; for slot 3 the key is Item_Lock3.
    /// </summary>
    public void LockThisItem()
    {

        if (itemLock == 0)
        {
            itemLock = 1;
            itemLockImage.SetActive(true);
        }
        else
        {
            itemLock = 0;
            itemLockImage.SetActive(false);
        }
        PlayerPrefs.SetInt("Item_Lock" + slot, itemLock);
    }
    /// <summary>
    /// Only the RdAb values are saved under the bonus keys, together with the grade and the lock;
    /// the attPlus-style fields are not written here.
    /// </summary>
    public void ReceiveAB()
    {
        PlayerPrefs.SetInt("Item_Grade" + slot, ranGrade);
        PlayerPrefs.SetInt("Item_attPlus" + slot, RdAb01);
        PlayerPrefs.SetInt("Item_hpPlus" + slot, RdAb02);
        PlayerPrefs.SetInt("Item_hpRe" + slot, RdAb03);
        PlayerPrefs.SetInt("Item_attSpeed" + slot, RdAb04);
        PlayerPrefs.SetInt("Item_moveSpeed" + slot, RdAb05);
        PlayerPrefs.SetInt("Item_Lock" + slot, itemLock);
    }
    public void RemoveThisItemDataScreen()
    {
        UIManager.instance.UnitSellScreen.SetActive(true);
        // Sell price: with Att 10, Hp 20, grade 3 and curStageGrade 2 this gives 10 + 60 + 20 =
        // 90.
        gold = item.Att + (item.Hp *ranGrade) + (curStageGrade * 10);
        UIManager.instance.UnitSellGold.text = gold.ToString();
        // Stores this object on the inventory so that a later step can act on the item being sold.
        inv.curItemData = this.gameObject;
    }

    public void RemoveThisItemData()
    {
        // Clears the saved lock for this slot before the object is destroyed, so the slot number
        // does not keep a stale lock.
        itemLock = 0;
        PlayerPrefs.SetInt("Item_Lock" + slot, itemLock);
        Destroy(gameObject);
    }
    /// <summary>
    /// Grades 1 to 7 map to E, D, C, B, A, S and G; any other value gives E.
    /// </summary>
    public static string GradeText(int ranGrade)
    {
        string grade = "E";
        if (ranGrade == 1)
            grade = "E";
        if (ranGrade == 2)
            grade = "D";
        if (ranGrade == 3)
            grade = "C";
        if (ranGrade == 4)
            grade = "B";
        if (ranGrade == 5)
            grade = "A";
        if (ranGrade == 6)
            grade = "S";
        if (ranGrade == 7)
            grade = "G";
        else
            return grade;
        return grade;

    }
    /// <summary>
    /// Values outside 1 to 7 return fully transparent black.
    /// </summary>
    public static Color RarityColor(int Rarity)
    {
        Color color = new Color32(0, 0, 0, 0);
        if (Rarity == 1)
            color = new Color32(255, 255, 255, 255);//흰색
        else if (Rarity == 2)
            color = new Color32(142, 203, 46, 255);//초록색
        else if (Rarity == 3)
            color = new Color32(248, 214, 92, 255);//황금색
        else if (Rarity == 4)
            color = new Color32(61, 120, 230, 255);//파란색
        else if (Rarity == 5)
            color = new Color32(110, 97, 229, 255);//보라색
        else if (Rarity == 6)
            color = new Color32(255, 119, 66, 255);//주황색 색
        else if (Rarity == 7)
            color = new Color32(200, 31, 61, 255);//붉은색
        return color;
    }
}
