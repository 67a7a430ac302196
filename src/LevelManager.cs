/*
 * Builds and refreshes the unit level-up list. SetLevelContents creates one LevelUp row per
 * UnitManager.SaveUnits entry, loads each unit's level from PlayerPrefs and wires its level-up and
 * sell buttons. Purchase raises a level; UpdateItems then recomputes every row, saves the levels
 * and makes each Unit-tagged object re-run InitParams. Both passes share the same health, attack
 * and cost formulas, and UpdateItems relies on buttonITems still lining up with SaveUnits.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public static LevelManager instance;

    [System.Serializable]
    public class LevelUpList
    {
        public string unitname;
        public string unitnameScript;
        public string unitDescription;
        public Sprite image;
        public int pluscost;
        public float gain;
        public int count;
        public int buttoncount;
    }

    /// <summary>
    /// Indexed by unitNum rather than by row, so it needs an entry for every unitNum that appears
    /// in SaveUnits.
    /// </summary>
    public LevelUpList[] List;

    public GameObject[] buttonITems;
    public GameObject button;

    int counter;

    GameObject[] Units;

    public GameObject scroll;

    private void Awake()
    {
        // The first instance wins; a later one leaves the static reference alone.
        if (instance == null)
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        SetLevelContents();
    }

    public void SetLevelContents()
    {
        // Rows from an earlier build are destroyed, so calling this again rebuilds the list
        // instead of appending to it.
        if (buttonITems != null)
        {
            for (int i = 0; i < buttonITems.Length; i++)
            {
                Destroy(buttonITems[i]);
            }
        }
        //Destroy all currently spawned items

        buttonITems = new GameObject[UnitManager.instance.SaveUnits.Length];

        counter = 0;
        for (int i = 0; i < UnitManager.instance.SaveUnits.Length; i++)
        {
            GameObject InsertButton = Instantiate(button);
            buttonITems[counter] = InsertButton;

            int unitNum = UnitManager.instance.SaveUnits[i].GetComponent<PlayerParams>().unitNum;
            LevelUp row = InsertButton.GetComponent<LevelUp>();

            int maxHp = 20 * unitNum * unitNum;
            int attack = 4 * unitNum * unitNum;

            // The saved level is keyed by unit name, and 0 (never saved) is treated as level 1.
            List[unitNum].count = PlayerPrefs.GetInt("CollCount" + List[unitNum].unitname);
            if (List[unitNum].count == 0)
                List[unitNum].count = 1;
            List[unitNum].buttoncount = List[unitNum].count;

            row.icon.sprite = List[unitNum].image; 

            // The displayed cost is level² × unitNum × 30, e.g. unit 2 at level 3 costs 9 × 2 × 30
            // = 540. The stored pluscost is level × unitNum × 2 = 12.
            int pluscost = List[unitNum].count * List[unitNum].count * unitNum * 30;
            List[unitNum].pluscost = List[unitNum].count * unitNum * 2;

            int nextCount = List[unitNum].count + 1;
            // A stat at level c is base + unitNum·c + 2c². For unit 2 at level 3, health is 80 + 6
            // + 18 = 104 and level 4 gives 120, so the row shows +16.
            int next_Hp = maxHp + unitNum * nextCount + nextCount * nextCount + nextCount * nextCount;
            maxHp = maxHp + unitNum * List[unitNum].count + List[unitNum].count * List[unitNum].count + List[unitNum].count * List[unitNum].count;
            row.maxHp.text = maxHp.ToString("F0");
            int plushp = next_Hp - maxHp;
            row.plushp.text = plushp.ToString("F0");


            // Attack uses the same curve over a base of 4·unitNum²: unit 2 at level 3 gives 16 + 6
            // + 18 = 40, and level 4 gives 56, a gain of 16.
            int next_attack = attack + unitNum * nextCount + nextCount * nextCount + nextCount * nextCount;
            attack = attack + unitNum * List[unitNum].count + List[unitNum].count * List[unitNum].count + List[unitNum].count * List[unitNum].count;
            row.attack.text = attack.ToString("F0");
            int plusatt = next_attack - attack;
            row.plusatt.text = plusatt.ToString("F0");

            row.cost.text = pluscost.ToString("F0");

            row.levelCount.text = List[unitNum].count.ToString("F0");

            row.UnitName.text = List[unitNum].unitnameScript;

            // thisItem and unitNum are fresh in every iteration, so each button's lambda keeps its
            // own unit rather than the loop's last one.
            LevelUpList thisItem = List[unitNum];
            row.thisButton.onClick.AddListener(() => Purchase(thisItem));
            row.sellButton.onClick.AddListener(() => sellPurchase(unitNum));

            InsertButton.transform.SetParent(scroll.transform);
            InsertButton.transform.localScale = Vector3.one;

            counter++;
        }
    }

    void resetUnits()
    {
        Units = GameObject.FindGameObjectsWithTag("Unit");
        for (int i = 0; i < Units.Length; i++)
        {
            PlayerParams unitParams = Units[i].GetComponent<PlayerParams>();
            unitParams.InitParams();
        }
    }

    void Purchase(LevelUpList bought)
    {
        SoundManager.instance.UIButtonSound();
        // Only the level count changes here; UpdateItems handles the display, the saving and the
        // unit refresh.
        bought.count++;
        UpdateItems();
    }

    void sellPurchase(int unitNum)
    {
        SoundManager.instance.UIButtonSound();
        UnitManager.instance.UnitSell(unitNum);
    }

    public void UpdateItems()
    {
        counter = 0;
        for (int i = 0; i < UnitManager.instance.SaveUnits.Length; i++)
        {
            int unitNum = UnitManager.instance.SaveUnits[i].GetComponent<PlayerParams>().unitNum;
            // Assumes the rows are in the order SetLevelContents built them. If SaveUnits has
            // grown since then, buttonITems has too few rows.
            LevelUp row = buttonITems[counter].GetComponent<LevelUp>();

            int maxHp = 20 * unitNum * unitNum;
            int attack = 4 * unitNum * unitNum;

            List[unitNum].buttoncount = List[unitNum].count;

            row.icon.sprite = List[unitNum].image;

            int pluscost = List[unitNum].count * List[unitNum].count * unitNum * 30;
            List[unitNum].pluscost = List[unitNum].count * unitNum * 2;

            int nextCount = List[unitNum].count + 1;
            int next_Hp = maxHp + unitNum * nextCount + nextCount * nextCount + nextCount * nextCount;
            maxHp = maxHp + unitNum * List[unitNum].count + List[unitNum].count * List[unitNum].count + List[unitNum].count * List[unitNum].count;
            row.maxHp.text = maxHp.ToString("F0");
            int plushp = next_Hp - maxHp;
            row.plushp.text = plushp.ToString("F0");

            int next_attack = attack + unitNum * nextCount + nextCount * nextCount + nextCount * nextCount ;
            attack = attack + unitNum * List[unitNum].count + List[unitNum].count * List[unitNum].count + List[unitNum].count * List[unitNum].count;
            row.attack.text = attack.ToString("F0");
            int plusatt = next_attack - attack;
            row.plusatt.text = plusatt.ToString("F0");

            row.cost.text = pluscost.ToString("F0");

            row.levelCount.text = List[unitNum].count.ToString("F0");

            row.UnitName.text = List[unitNum].unitnameScript;

            // The level is saved under the same key SetLevelContents reads, so it survives
            // restarts.
            PlayerPrefs.SetInt( "CollCount" + List[unitNum].unitname, List[unitNum].count);

            counter++;
        }

        // Each Unit-tagged object re-runs InitParams only after every level has been saved.
        resetUnits();
    }

    private void FixedUpdate()
    {
        ButtonUpdate();
    }

    public void ButtonUpdate()
    {
    }
}
