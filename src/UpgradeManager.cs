using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The members: the units kept on the field, at most one of each kind and at most
/// SummonManager.slotCount of them. Each member is a row (UpgradeData) in a member slot; a row saves
/// itself under its unit number, so the list comes back on the next start.
/// </summary>
public class UpgradeManager : MonoBehaviour
{
    public static UpgradeManager instance;

    public ItemDatabase Upgradedatabase;
    public GameObject upgradePanel;             // 맴버 슬롯의 부모
    public GameObject upgradeSlot;              // 맴버 슬롯
    public GameObject upgradeItem;              // 맴버 슬롯에 들어갈 유닛 (UpgradeData)

    public List<GameObject> UpgradeDatas = new List<GameObject>();
    public int curUpgradeSlot;                  // 맴버 수

    private List<GameObject> upgradeSlots = new List<GameObject>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        StartCoroutine(LoadUpgradeData());
    }

    /// <summary>
    /// Waits until every Start has run, so the saved slot count, the database and the unit pools are
    /// ready, then builds the slots and brings every saved member back onto the field.
    /// </summary>
    IEnumerator LoadUpgradeData()
    {
        yield return new WaitForSeconds(0.1f);
        AddSlot();
        for (int id = 1; id <= SummonManager.instance.Units.Length; id++)
        {
            if (PlayerPrefs.GetInt("Member" + id) == 1)
            {
                SummonMember(id);
                UpgradeData data = AddMember(id);
                data.ranGrade = PlayerPrefs.GetInt("Member_Grade" + id);
                data.attPlus = PlayerPrefs.GetInt("Member_attPlus" + id);
                data.hpPlus = PlayerPrefs.GetInt("Member_hpPlus" + id);
                data.hpRe = PlayerPrefs.GetInt("Member_hpRe" + id);
                data.attSpeed = PlayerPrefs.GetInt("Member_attSpeed" + id);
                data.moveSpeed = PlayerPrefs.GetInt("Member_moveSpeed" + id);
            }
        }
    }

    /// <summary>
    /// Makes unit id a member. A unit from the bag keeps the grade and extra stats of its entry in
    /// bagSlot and is summoned here; a unit summoned from a grave is already on the field and joins
    /// at grade 1. amount is always 1, since a member is a single unit.
    /// </summary>
    public void AddUpgradeItem(int id, int amount, bool fromBag, int bagSlot)
    {
        UpgradeData data = AddMember(id);
        if (fromBag)
        {
            ItemData bagData = Inventory.instance.slots[bagSlot].GetComponentInChildren<ItemData>();
            data.ranGrade = bagData.ranGrade;
            data.attPlus = bagData.attPlus;
            data.hpPlus = bagData.hpPlus;
            data.hpRe = bagData.hpRe;
            data.attSpeed = bagData.attSpeed;
            data.moveSpeed = bagData.moveSpeed;
            SummonMember(id);
        }
        SkillCreate.instance.PassiveSkillActiveUpdate();
    }

    public bool CheckIfMonInMember(int id)
    {
        for (int i = 0; i < UpgradeDatas.Count; i++)
        {
            if (UpgradeDatas[i].GetComponent<UpgradeData>().id == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The members are this manager's inventory, so this is the same check as CheckIfMonInMember.
    /// </summary>
    public bool CheckIfUnitIsInInventory(int id)
    {
        return CheckIfMonInMember(id);
    }

    /// <summary>
    /// Adds member slots until there are SummonManager.slotCount of them.
    /// </summary>
    public void AddSlot()
    {
        for (int i = upgradeSlots.Count; i < SummonManager.instance.slotCount; i++)
        {
            upgradeSlots.Add(Instantiate(upgradeSlot));
            upgradeSlots[i].transform.SetParent(upgradePanel.transform);
            upgradeSlots[i].transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Puts the members into the slots from the first one, highest grade first and then by unit
    /// number. This also closes the gap a removed member leaves.
    /// </summary>
    public void SortOfUpgradeData()
    {
        UpgradeDatas.Sort((a, b) => a.GetComponent<UpgradeData>().ranGrade != b.GetComponent<UpgradeData>().ranGrade
            ? b.GetComponent<UpgradeData>().ranGrade - a.GetComponent<UpgradeData>().ranGrade
            : a.GetComponent<UpgradeData>().id - b.GetComponent<UpgradeData>().id);
        for (int i = 0; i < UpgradeDatas.Count; i++)
        {
            UpgradeDatas[i].transform.SetParent(upgradeSlots[i].transform);
            UpgradeDatas[i].transform.localPosition = Vector3.zero;
            UpgradeDatas[i].transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Makes a grade 1 row for unit id in the next free slot. Its Start then shows it, sets up its
    /// unit on the field and saves it.
    /// </summary>
    UpgradeData AddMember(int id)
    {
        GameObject itemObj = Instantiate(upgradeItem);
        UpgradeData data = itemObj.GetComponent<UpgradeData>();
        data.item = Upgradedatabase.FetchItemByID(id);
        data.id = id;
        data.ranGrade = 1;
        itemObj.transform.SetParent(upgradeSlots[curUpgradeSlot].transform);
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        UpgradeDatas.Add(itemObj);
        curUpgradeSlot++;
        return data;
    }

    /// <summary>
    /// Puts unit id on the field near the player as a lasting unit, as SummonManager does for a
    /// summon from a grave, but without spending mana.
    /// </summary>
    void SummonMember(int id)
    {
        GameObject making = SummonManager.instance.Units[id - 1].GetPooledObject();

        making.gameObject.SetActive(true);

        making.GetComponent<UnitFSM>().disposable = false;
        making.GetComponent<UnitFSM>().enemy = false;
        making.GetComponent<UnitFSM>().Enemy = null;

        making.GetComponent<UnitFSM>().Reseting();

        making.GetComponent<PlayerParams>().enemy = false;
        making.GetComponent<PlayerParams>().disposable = false;
        SummonManager.instance.SummonUnitInit(making, id);

        Vector3 playerPos = GameObject.FindWithTag("Player").transform.position;
        making.transform.position = new Vector3(playerPos.x + Random.Range(-2.5f, 2.5f), playerPos.y + Random.Range(-2.5f, 2.5f), 0);
    }
}
