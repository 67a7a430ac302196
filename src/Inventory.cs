using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The soul bag. items and slots run in parallel: items[i] is the unit in slots[i], or an empty
/// Item (ID -1). Each unit is saved by its slot number as "Item_ID" + slot plus the "Item_*" keys
/// that ItemData.ReceiveAB writes.
/// </summary>
public class Inventory : MonoBehaviour
{
    public static Inventory instance;

    public ItemDatabase database;
    public GameObject slotPanel;                // 가방 슬롯의 부모
    public GameObject inventorySlot;            // 가방 슬롯 (Slot)
    public GameObject inventoryItem;            // 가방에 들어갈 유닛 (ItemData)

    public int slotAmount;                      // 가방 슬롯 수, 처음 가방의 크기는 인스펙터 값
    public int curslotAmount;                   // 가방에 든 유닛 수
    public bool mixboxOn;
    public GameObject curItemData;              // 판매중인 유닛

    public List<Item> items = new List<Item>();
    public List<GameObject> slots = new List<GameObject>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // A bag bought bigger is saved under "BagSlotCount"; a new game keeps the inspector size.
        slotAmount = PlayerPrefs.GetInt("BagSlotCount", slotAmount);
        SetSlot();
        LoadInventory();
    }

    /// <summary>
    /// Adds slots until there are slotAmount of them, so after a bag slot is bought only the new
    /// one is made.
    /// </summary>
    public void SetSlot()
    {
        for (int i = slots.Count; i < slotAmount; i++)
        {
            items.Add(new Item());
            slots.Add(Instantiate(inventorySlot));
            slots[i].GetComponent<Slot>().id = i;
            slots[i].transform.SetParent(slotPanel.transform);
            slots[i].transform.localScale = Vector3.one;
        }
        UIManager.instance.MaxBagSlot.text = slotAmount.ToString();
    }

    /// <summary>
    /// Puts unit id into the first empty slot, or shows textInfo[14] when the bag is full (GambleData
    /// checks first and shows textInfo[9]). randomAB rolls its extra stats. A grade of 0 rolls the
    /// grade, for a unit coming in from the field; mix raises the given grade by one, for the unit a
    /// mix box makes. itemLock is the lock it comes with.
    /// </summary>
    public void AddItem(int id, bool randomAB, bool mix, int grade, int itemLock)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].ID == -1)
            {
                if (grade == 0)
                {
                    grade = RandomGrade();
                    // The summon bonus (an ad reward) raises a rolled grade by one for 300 s.
                    if (CashShopManager.instance.summonBonusTime > 0)
                    {
                        grade++;
                    }
                }
                if (mix)
                {
                    grade++;
                }
                ItemData data = PutItem(id, i, grade);
                if (randomAB)
                {
                    // Each extra stat is rolled on its own; a 0 is left out of the ability text.
                    SetAB(data, Random.Range(0, 6) * grade, Random.Range(0, 6) * grade * 5, Random.Range(0, 3), Random.Range(0, 3) * 5, Random.Range(0, 3) * 5);
                }
                data.itemLock = itemLock;
                curslotAmount++;
                UIManager.instance.curBagSlot.text = "" + Mathf.Round(curslotAmount);
                return;
            }
        }
        CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[14]);
    }

    /// <summary>
    /// The sell button of the sell screen: pays the gold that RemoveThisItemDataScreen showed for
    /// curItemData, empties its slot and saves the bag.
    /// </summary>
    public void SellItemData()
    {
        SoundManager.instance.UIButtonSound();
        ItemData data = curItemData.GetComponent<ItemData>();
        CostManager.instance.AddToGold(data.gold);
        items[data.slot] = new Item();
        data.RemoveThisItemData();
        curslotAmount--;
        UIManager.instance.curBagSlot.text = "" + Mathf.Round(curslotAmount);
        SaveInventory();
        UIManager.instance.UnitSellScreen.SetActive(false);
    }

    /// <summary>
    /// Saves every slot: the unit id, or 0 for an empty slot, and through ReceiveAB the grade,
    /// extra stats and lock. An entry already cleared in items is skipped even if its object is
    /// still waiting to be destroyed.
    /// </summary>
    public void SaveInventory()
    {
        for (int i = 0; i < slots.Count; i++)
        {
            if (items[i].ID == -1)
            {
                PlayerPrefs.SetInt("Item_ID" + i, 0);
            }
            else
            {
                PlayerPrefs.SetInt("Item_ID" + i, items[i].ID);
                slots[i].GetComponentInChildren<ItemData>().ReceiveAB();
            }
        }
    }

    /// <summary>
    /// Moves the units to the front of the bag, highest grade first and then by unit number, and
    /// saves them under their new slots.
    /// </summary>
    public void SortOfitemDatas()
    {
        List<ItemData> datas = new List<ItemData>();
        for (int i = 0; i < slots.Count; i++)
        {
            if (items[i].ID != -1)
            {
                datas.Add(slots[i].GetComponentInChildren<ItemData>());
            }
            items[i] = new Item();
        }
        datas.Sort((a, b) => a.ranGrade != b.ranGrade ? b.ranGrade - a.ranGrade : a.id - b.id);
        for (int i = 0; i < datas.Count; i++)
        {
            items[i] = datas[i].item;
            datas[i].slot = i;
            datas[i].transform.SetParent(slots[i].transform);
            datas[i].transform.localPosition = Vector3.zero;
            datas[i].transform.localScale = Vector3.one;
        }
        SaveInventory();
    }

    /// <summary>
    /// A stat at a level and grade: each level past 1 adds a tenth of the base and each grade past
    /// 1 adds half of it. Base 100 at level 1 and grade 3 gives 200.
    /// </summary>
    public int CalculateAB(int baseStat, int level, int ranGrade)
    {
        return baseStat * (9 + level) / 10 * (1 + ranGrade) / 2;
    }

    /// <summary>
    /// Reads back what SaveInventory wrote. The units' own Start then saves them again.
    /// </summary>
    void LoadInventory()
    {
        for (int i = 0; i < slotAmount; i++)
        {
            int id = PlayerPrefs.GetInt("Item_ID" + i);
            if (id != 0)
            {
                ItemData data = PutItem(id, i, PlayerPrefs.GetInt("Item_Grade" + i));
                SetAB(data, PlayerPrefs.GetInt("Item_attPlus" + i), PlayerPrefs.GetInt("Item_hpPlus" + i), PlayerPrefs.GetInt("Item_hpRe" + i), PlayerPrefs.GetInt("Item_attSpeed" + i), PlayerPrefs.GetInt("Item_moveSpeed" + i));
                data.itemLock = PlayerPrefs.GetInt("Item_Lock" + i);
                curslotAmount++;
            }
        }
        UIManager.instance.curBagSlot.text = "" + Mathf.Round(curslotAmount);
    }

    /// <summary>
    /// Makes the unit's entry in slot and fills what the bag shows.
    /// </summary>
    ItemData PutItem(int id, int slot, int grade)
    {
        Item itemToAdd = database.FetchItemByID(id);
        items[slot] = itemToAdd;
        GameObject itemObj = Instantiate(inventoryItem);
        ItemData data = itemObj.GetComponent<ItemData>();
        data.item = itemToAdd;
        data.id = id;
        data.slot = slot;
        data.ranGrade = grade;
        data.Title = itemToAdd.Title;
        data.nameString = itemToAdd.Title;
        data.icon = itemToAdd.Sprite;
        data.iconImage.sprite = itemToAdd.Sprite;
        data.nameText.text = itemToAdd.Title;
        data.tier.text = ItemData.GradeText(grade);
        data.nameText.color = ItemData.RarityColor(grade);
        data.tier.color = ItemData.RarityColor(grade);
        // The stage grade it was found at adds to its sale price.
        data.curStageGrade = StageManager.instance.curstageGrade;
        itemObj.transform.SetParent(slots[slot].transform);
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        return data;
    }

    /// <summary>
    /// The extra stats are shown from attPlus to moveSpeed and saved from RdAb01 to RdAb05, so both
    /// get the same values.
    /// </summary>
    void SetAB(ItemData data, int attPlus, int hpPlus, int hpRe, int attSpeed, int moveSpeed)
    {
        data.attPlus = data.RdAb01 = attPlus;
        data.hpPlus = data.RdAb02 = hpPlus;
        data.hpRe = data.RdAb03 = hpRe;
        data.attSpeed = data.RdAb04 = attSpeed;
        data.moveSpeed = data.RdAb05 = moveSpeed;
    }

    /// <summary>
    /// Range(1, 101) gives 1 to 100: grade 1 (E) 60%, 2 (D) 25%, 3 (C) 10%, 4 (B) 4% and 5 (A) 1%.
    /// </summary>
    int RandomGrade()
    {
        int ranNum = Random.Range(1, 101);
        int ranGrade = 1;
        if (ranNum > 60) ranGrade = 2;
        if (ranNum > 85) ranGrade = 3;
        if (ranNum > 95) ranGrade = 4;
        if (ranNum > 99) ranGrade = 5;
        return ranGrade;
    }
}
