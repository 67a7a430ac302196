/*
 * Runs a shop of randomly rolled item slots. On Start it builds the slot objects, sorts the
 * database items with IDs 1 up to one less than the unit count into tier buckets, and on first
 * launch rolls an item for every slot. Slot contents, the refresh cooldown and the purchase count
 * are saved in PlayerPrefs and restored at startup. A once-per-second coroutine counts the
 * cooldown down and rerolls all slots at zero; a paid reset, or buying as many items as there are
 * slots, also rerolls. Each roll picks a tier by weighted chance, then a uniform item from that
 * tier.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GambleManager : MonoBehaviour
{
    public GambleItemClass[] gambleItemClass;      // 티어별 후보군, 수정을 편리하게 하기 위해서 내부에 리스트를 한번 더 구분해서 넣어준다
    [System.Serializable]
    public class GambleItemClass
    {
        public int GambleItemTier;               // 무슨 티어인지?
        [System.Serializable]
        public class GambleItem
        {
            public int UnitId;                  // 아이템 Id
        }
        public GambleItem[] gambleItems;        // 티어 안에 뭘 넣을지 선택해서 후보군에 넣어주도록한다.
    }
    /// <summary>
    /// Filled in Start with 11 buckets, so the list index is the tier number, 0 to 10.
    /// </summary>
    public List<GambleItemClass_T> gambleItemClass_T = new List<GambleItemClass_T>(); // 티어별 후보군
    [System.Serializable]
    public class GambleItemClass_T
    {
        public int GambleItemTier;
        [System.Serializable]
        public class GambleItem_T
        {
            public int UnitId;                  // 아이템 Id   
            public GambleItem_T(int id)
            {
                UnitId = id;
            }
        }
        public List<GambleItem_T> gambleItems_T = new List<GambleItem_T>();        // 티어 안에 뭘 넣을지 선택해서 후보군에 넣어주도록한다.
    }
    /// <summary>
    /// Only the first GambleManager to run Awake becomes the instance; later ones leave it as it
    /// is.
    /// </summary>
    public static GambleManager instance;      // 룰렛 메니져
    
    public ItemDatabase ItemDatabase;
    public GameObject GamblePanel;              // 인벤토리 슬롯의 부모
    public GameObject GambleSlot;               // 인벤토리 슬롯의 객체
    public GameObject GambleItem;               // 인벤토리에 들어갈 아이템(요즘은 캐릭터) 객체
    public int GambleSlotAmount;                  // 인벤토리 슬롯의 수량
    //내부
    public List<Item> Gambles = new List<Item>();          // 인벤토리 안의 리스트
    public List<GameObject> Gambleslots = new List<GameObject>();               // 슬롯을 목록화
    public int gambleCoolCountMax;              // 아이템목록 새로고침 쿨타임
    public Text gambleResetTime;                // 리셋타임 시간
    public Button gambleResetButton;            // 리셋버튼
    public int gambleCoolCount;                 // 쿨이 돌았나 체크용
    /// <summary>
    /// Purchases since the last refresh, saved under "AllBuyItemsNum".
    /// </summary>
    int allBuyItemsNum = 0;
    /// <summary>
    /// Cumulative upper bounds for a roll of 1 to 20000; RandomGrade gives the rarest grade whose
    /// bound the roll does not exceed. So grade 10 has 50 of 20000 (0.25%), grade 8 has 300-100 =
    /// 200 (1%), and grade01 covers every roll.
    /// </summary>
    private int grade10 = 50;
    private int grade09 = 100;
    private int grade08 = 300;
    private int grade07 = 700;
    private int grade06 = 1800;
    private int grade05 = 3000;
    private int grade04 = 10000;
    private int grade03 = 14000;
    private int grade02 = 17000;
    private int grade01 = 20000;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        ItemDatabase = ItemDatabase.GetComponent<ItemDatabase>();

        // Each slot starts with a blank Item; AddGamble treats ID -1 as an empty slot.
        for (int i = 0; i < GambleSlotAmount; i++)
        {
            Gambles.Add(new Item());
            Gambleslots.Add(Instantiate(GambleSlot));
            Gambleslots[i].transform.SetParent(GamblePanel.transform);
            Gambleslots[i].transform.localScale = Vector3.one;
        }
        // Eleven buckets, so any GambleTeir from 0 to 10 can index directly; a larger tier would
        // be out of range.
        for (int i = 0; i < 11; i++)
        {
            gambleItemClass_T.Add(new GambleItemClass_T());
        }
        // 인벤토리의 리스트에서 itemID에 해당하는 아이템데이터가 gambleItemClass_T 리스트에 
        // getitemID와 gambleitem>T의UNITID가 일치하는 아이템 데이터를 가지고 온다.
        for (int i=0; i<SummonManager.instance.Units.Length; i++)
        {
            // ID 0 is skipped, so it never enters a bucket.
            if (i != 0)
            {
                Item _data = ItemDatabase.FetchItemByID(i);
                gambleItemClass_T[_data.GambleTeir].gambleItems_T.Add(new GambleItemClass_T.GambleItem_T(_data.ID));
                // 해당티어 리스트에 인벤토리에서 꺼내온 해당 아이템의 유닛아이디를 추가한다.

            }
        }
        // A missing key reads as 0, so a new install counts as a first run: slots are rolled and
        // saved, then the flag is set to 1.
        int play = PlayerPrefs.GetInt("GameStart");

        if (play == 0)
        {
            // Stays disabled until the coroutine's first tick, one second later.
            gambleResetButton.interactable = false;

            // 슬롯에 있는 아이템 삭제
            for (int i = 0; i < Gambles.Count; i++)
            {
                if (Gambleslots[i].GetComponentInChildren<GambleData>() != null)
                {
                    Gambles[i] = new Item();
                    Destroy(Gambleslots[i].GetComponentInChildren<GambleData>().gameObject);
                }
            }
            for (int i = 0; i < Gambles.Count; i++)
            {
                int _id = RandomGambleUnit();

                AddGamble(_id);
            }
            play = 1;
            PlayerPrefs.SetInt("GameStart", play);
        }
        // On a first run the slots are already full, so these AddGamble calls find no empty slot
        // and add nothing; on later runs they refill the empty slots from the saved IDs.
        LoadGamble();
        allBuyItemsNum = PlayerPrefs.GetInt("AllBuyItemsNum");

        // A missing key gives 0, so the first tick drops it below 1 and triggers a refresh.
        gambleCoolCount = PlayerPrefs.GetInt("GambleCoolTime");
        StartCoroutine(ResetGambleWait());
    }

    /// <summary>
    /// Counts purchases since the last refresh and saves the count, so it survives restarts.
    /// Reaching the slot count triggers a free refresh.
    /// </summary>
    public void AllBuyItems()
    {
        allBuyItemsNum++;
        // With 6 slots, the sixth purchase refreshes; ResetItem zeroes the count, so 0 is what
        // gets saved below.
        if (allBuyItemsNum >= GambleSlotAmount)
        {
            ResetItem();
        }

        PlayerPrefs.SetInt("AllBuyItemsNum", allBuyItemsNum);
    }

    public void ResetGamble()
    {
        // Zeroed before the cost check, so even a refused reset clears the in-memory count.
        allBuyItemsNum = 0;
        SoundManager.instance.UIButtonSound();
        // A reset costs 10 diamonds; with fewer, only the not-enough message is shown.
        if (CostManager.instance.diacost < 10)
        {
            CostManager.instance.NotEnoughCost(TranslationManager.instance.textInfo[10]);

        }
        else
        {
            CostManager.instance.SubToDia(10);
            ResetItem();
        }

    }
    /// <summary>
    /// Empties every slot (zeroing its "GambleSlot" key, removing its GambleData child and marking
    /// it blank) so AddGamble can refill each in order, then restarts the cooldown.
    /// </summary>
    void ResetItem()
    {
        gambleResetButton.interactable = false;

        // 슬롯에 있는 아이템 삭제
        for (int i = 0; i < Gambles.Count; i++)
        {
            PlayerPrefs.SetInt("GambleSlot" + i, 0);

            if (Gambleslots[i].GetComponentInChildren<GambleData>() != null)
            {
                Gambles[i] = new Item();
                Destroy(Gambleslots[i].GetComponentInChildren<GambleData>().gameObject);
            }
        }
        for (int i = 0; i < Gambles.Count; i++)
        {
            int _id = RandomGambleUnit();

            AddGamble(_id);

        }
        // Every refresh, paid, timed or after the last purchase, restarts the full cooldown and
        // the purchase count.
        gambleCoolCount = gambleCoolCountMax;
        allBuyItemsNum = 0;
        PlayerPrefs.SetInt("AllBuyItemsNum", allBuyItemsNum);

        // Only minutes and seconds are shown, so 90 seconds reads "01:30"; whole hours would drop
        // out of the text.
        TimeSpan span = TimeSpan.FromSeconds(gambleCoolCount);

        string text = string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);

        gambleResetTime.text = text;

        PlayerPrefs.SetInt("GambleCoolTime", gambleCoolCount);
    }

    /// <summary>
    /// Every tier from 1 to 10 needs at least one item: for an empty tier, Random.Range(0, 0)
    /// returns 0 and indexing the empty list throws.
    /// </summary>
    int RandomGambleUnit()
    {
        // 등급을 랜덤하게 돌린다.
        var _unitGrade = RandomGrade();
        // 각 등급에 들어있는 리스트의 개수를 센다.
        var _UnitNumForGrade = gambleItemClass_T[_unitGrade].gambleItems_T.Count;
        // 0~각 등급에들어있는 개수 미만의 숫자 중 아무거나 하나나온 난수
        var _UnitIdIndex = UnityEngine.Random.Range(0, _UnitNumForGrade);
        // 각 갬블tier에서 리스트에서 n번째 유닛이 가진 unitId
        var _UnitId = gambleItemClass_T[_unitGrade].gambleItems_T[_UnitIdIndex].UnitId;


        // 함수가 호출되면 캐릭터 번호 아무거나를 return 한다
        return _UnitId;
    }

    /// <summary>
    /// Each tick restarts this coroutine at its end, so it runs once a second for as long as the
    /// object is active. The remaining time is saved every tick, so a restart resumes from that
    /// value.
    /// </summary>
    IEnumerator ResetGambleWait()
    {
        yield return new WaitForSeconds(1);

        gambleResetButton.interactable = true;
        gambleCoolCount = gambleCoolCount - 1;
        if (gambleCoolCount > 0)
        {
            TimeSpan span = TimeSpan.FromSeconds(gambleCoolCount);

            string text = string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);

            gambleResetTime.text = text;

            PlayerPrefs.SetInt("GambleCoolTime", gambleCoolCount);
        }
        else
        {
            // At zero or below the timer text is cleared and ResetItem rerolls, which also sets
            // the cooldown back to its maximum.
            gambleResetTime.text = string.Empty;
            gambleResetButton.interactable = true;

            ResetItem();

        }
        StartCoroutine(ResetGambleWait());
    }

    /// <summary>
    /// Puts the item into the first slot whose ID is -1, builds its view under that slot and saves
    /// the ID under "Gamble" plus the slot index; if no slot is empty, nothing changes.
    /// </summary>
    public void AddGamble(int id)
    {
        Item _data = ItemDatabase.FetchItemByID(id);
        for (int i = 0; i < Gambles.Count; i++)
        {

            if (Gambles[i].ID == -1)
            {
                Gambles[i] = _data;
                GameObject itemobj = Instantiate(GambleItem);
                GambleData gamble = itemobj.GetComponent<GambleData>();

                itemobj.transform.SetParent(Gambleslots[i].transform);
                itemobj.transform.localPosition = Vector3.zero;
                itemobj.transform.localScale = Vector3.one;


                gamble.id = _data.ID;

                gamble.slot = i;

                gamble.iconImage.sprite = _data.Sprite;

                PlayerPrefs.SetInt("Gamble" + i, _data.ID);
                break;
            }
        }
    }
    public void BuyGambleUnit(GambleData GambleData)
    {

    }
    /// <summary>
    /// A slot holding an item is written only if it still has a GambleData child; an empty slot is
    /// saved as 0.
    /// </summary>
    void SaveGamble()
    {
        for (int i = 0; i < GambleSlotAmount; i++)
        {
            GambleData _data = Gambleslots[i].transform.GetComponentInChildren<GambleData>();

            if (Gambles[i].ID != -1)        // 슬롯에 아이템이 들어있으면 
            {
                if (_data != null)
                {
                    PlayerPrefs.SetInt("Gamble" + i, Gambles[i].ID);
                }
            }
            else
            {
                PlayerPrefs.SetInt("Gamble" + i, 0);
            }
        }
    }
    /// <summary>
    /// Saved IDs of 0 are skipped, and AddGamble fills the first free slot, so a gap closes up:
    /// items saved in slots 0 and 2 reload into slots 0 and 1.
    /// </summary>
    void LoadGamble()
    {
        for (int i = 0; i < GambleSlotAmount; i++)
        {
            if (PlayerPrefs.HasKey("Gamble" + i) && PlayerPrefs.GetInt("Gamble" + i) != 0)
            {
                AddGamble(PlayerPrefs.GetInt("Gamble" + i));
            }
        }
    }

    int RandomGrade()
    {
        // The int overload excludes the upper bound, so the roll is 1 to 20000. The checks run
        // from common to rare, and each one that passes overwrites the last, so a roll of 250
        // passes up to grade08 (300) but not grade09 (100) and gives 8.
        int _GradeChance = UnityEngine.Random.Range(1, 20001);
        int _Grade = 0;
        if (_GradeChance <= grade01) _Grade = 1;

        if (_GradeChance <= grade02) _Grade = 2;

        if (_GradeChance <= grade03) _Grade = 3;

        if (_GradeChance <= grade04) _Grade = 4;

        if (_GradeChance <= grade05) _Grade = 5;

        if (_GradeChance <= grade06) _Grade = 6;

        if (_GradeChance <= grade07) _Grade = 7;

        if (_GradeChance <= grade08) _Grade = 8;

        if (_GradeChance <= grade09) _Grade = 9;

        if (_GradeChance <= grade10) _Grade = 10;
        else return _Grade;
        return _Grade;
    }
}
