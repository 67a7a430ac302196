/*
 * Runs the upgrade screen, where items 0 to 7 each raise one player or summon stat, and keeps
 * their rows in mainDataList in step with the item levels. Start reads the rebirth count and then
 * calls InitMainData. That method loads saved levels from PlayerPrefs, pushes the derived stats
 * into PlayerParams, PlayerFSM and SummonManager, fills in the row texts and wires each row button
 * to LevelUpButton. LevelUpButton charges gold or diamonds, raises and saves the level, and calls
 * UpdateMainData, which recomputes every row and stat the same way. FixedUpdate enables only the
 * buttons the player can afford, and separate methods sell summon and bag slots and handle
 * rebirth.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainManager : MonoBehaviour
{
    /// <summary>
    /// Only the first MainManager to wake is stored here. A later instance does not replace it.
    /// </summary>
    public static MainManager instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        // Starts at 1 here. Item 6 later overwrites it with its own level in InitMainData and
        // UpdateMainData.
        SummonLevel = 1;
    }

    public int SummonLevel;

    public MainData MainLevelUp;
    public MainData MainManaUp;
    public MainData MainManaRecoveryUp;
    public MainData MainHpRecoveryUp;
    public MainData MainAttSpeedUp;
    public MainData MoveSpeedUp;
    public MainData SummonSlotUp;
    public MainData SummonTimeUp;


    // main base

    public MainData[] mainDataList;
    /// <summary>
    /// Supplies item records through FetchMainByID. It is fetched from the same GameObject in
    /// Start, before any row is built.
    /// </summary>
    private MainDataBase mainDataBase;

    /// <summary>
    /// Looked up again by the Player tag on every pass of the InitMainData and UpdateMainData
    /// loops. If the scene has no Player-tagged object, the GetComponent calls on the null result
    /// throw.
    /// </summary>
    GameObject player;
    PlayerParams playerParams;
    PlayerFSM playerFSM;

    //수치
    public Sprite goldIcon;
    /// <summary>
    /// Each row's cost icon gets goldIcon or this sprite, chosen by the item's Gold0_Dia1.
    /// </summary>
    public Sprite diaIcon;

    /// <summary>
    /// Multipliers for the stat formulas, public so they can be set in the Inspector. necTier
    /// shifts item 0's level, necAtt and necHp scale attack and health, and necMp, necMpRe,
    /// necHpRe, necAttSpeed and necMoveSpeed scale items 1 to 5 in that order.
    /// </summary>
    public int necTier;
    public int necHp;
    public int necAtt;
    public int necMp;
    public int necMpRe;
    public int necHpRe;
    public int necAttSpeed;
    public int necMoveSpeed;
    public int soulSlot;
    /// <summary>
    /// soulSummonTime adds seconds per level of item 7 on top of a 20-second base, and
    /// soulSummonTimeReceive stores that total.
    /// </summary>
    public int soulSummonTime;
    public int soulSummonTimeReceive;
    /// <summary>
    /// Shown unchanged in summmonSlotf. This class never writes to it.
    /// </summary>
    public int soulSummonSlots;

    /// <summary>
    /// Holds the same Main objects that InitMainData wires to the buttons, in row order. A purchase
    /// through a button therefore also updates the entry that FixedUpdate checks.
    /// </summary>
    private List<Main> database = new List<Main>();
    /// <summary>
    /// Multiplies item 0's stats and price. RebirthLevelPlus increments it and saves it under
    /// RebirthCount.
    /// </summary>
    int rebirth;
    public Text rebirthText;
    public Text summmonSlotf;
    public Text summmonSoltb;
    public GameObject reImage;
    public GameObject newButton;
    /// <summary>
    /// Recomputed in every FixedUpdate: it is set to 1 when some row can be bought, and newButton
    /// is shown only then.
    /// </summary>
    int newButtonOn;

    void Start()
    {
        // Must come before InitMainData, which fetches every item through it.
        mainDataBase = GetComponent<MainDataBase>();
        rebirth = PlayerPrefs.GetInt("RebirthCount");
        // PlayerPrefs.GetInt gives 0 for a missing key, so a first run counts as rebirth 1 instead
        // of zeroing item 0's stats and price.
        if (rebirth == 0)
        {
            rebirth = 1;
        }
        rebirthText.text = rebirth.ToString();
        // Runs after rebirth is set, because item 0's formulas multiply by it.
        InitMainData();
    }

    public void RebirthLevelPlus()
    {
        // For example, a count of 2 becomes 3, so at the same level item 0's attack, health and
        // price all rise to three times their rebirth-1 values.
        rebirth++;
        rebirthText.text = rebirth.ToString();
        PlayerPrefs.SetInt("RebirthCount", rebirth);

        // Each rebirth grants one summon slot without charge.
        AddToSoltRebirth();
        Main maintoadd = mainDataBase.FetchMainByID(0);
        // Item 0 drops to level 1 and the saved MainLevel0 value is set to match, so a reload also
        // starts there.
        maintoadd.Level = 1;
        PlayerPrefs.SetInt("MainLevel" + 0, 1);
        // This goes through the normal purchase path at level 1. If gold covers 1 * Cost * 1 *
        // rebirth, it buys level 2. Otherwise nothing is charged. Either way the rows are
        // refreshed with the new rebirth count.
        LevelUpButton(maintoadd);
        UpdateMainData();

        reImage.SetActive(true);
        // The coroutine posts four messages over the next six seconds.
        StartCoroutine(RebirthLevelPlusSec());
    }

    IEnumerator RebirthLevelPlusSec()
    {
        // Each wait comes before its message, so the texts at textInfo 21 to 24 appear 1.5, 3, 4.5
        // and 6 seconds after the start. textInfo needs at least 25 entries.
        yield return new WaitForSeconds(1.5f);     CostManager.instance.AddAniText(TranslationManager.instance.textInfo[21]);
        yield return new WaitForSeconds(1.5f);     CostManager.instance.AddAniText(TranslationManager.instance.textInfo[22]);
        yield return new WaitForSeconds(1.5f);     CostManager.instance.AddAniText(TranslationManager.instance.textInfo[23]);
        yield return new WaitForSeconds(1.5f);     CostManager.instance.AddAniText(TranslationManager.instance.textInfo[24]); 
    }

    void InitMainData()
    {
        //main data
        for (int i = 0; i < mainDataList.Length; i++)
        {

            // Row i is built from the item fetched with ID i, so mainDataList must be ordered by
            // item ID. The fixed indexes 0 to 7 in the blocks below rely on that order, and items
            // with IDs at or beyond the row count are never fetched.
            Main maintoadd = mainDataBase.FetchMainByID(i);
            mainDataList[i].title.text = maintoadd.Title;
            // Kept for FixedUpdate, which indexes database and mainDataList with the same i.
            database.Add(maintoadd);


            player = GameObject.FindWithTag("Player");
            playerParams = player.GetComponent<PlayerParams>();
            playerFSM = player.GetComponent<PlayerFSM>();


            // A saved level replaces the level the database returned. Without a saved key the item
            // keeps that default.
            if (PlayerPrefs.HasKey("MainLevel" + i))
            {
                maintoadd.Level = PlayerPrefs.GetInt("MainLevel" + i);
            }

            mainDataList[i].level.text = maintoadd.Level.ToString();

            if (maintoadd.ID == 0)
            {
                // Item 0's attack is (Level + necTier) * necAtt * rebirth, and health adds a flat
                // 400 before the rebirth factor. With Level 3, necTier 2, necAtt 5, necHp 10 and
                // rebirth 2, attack is 5 * 5 * 2 = 50 and health is (5 * 10 + 400) * 2 = 900. The
                // Next texts use Level + 1.
                mainDataList[0].necAtt.text = ((maintoadd.Level + necTier) * necAtt * rebirth).ToString();
                mainDataList[0].necHp.text = (((maintoadd.Level + necTier) * necHp+ 400) * rebirth).ToString();
                mainDataList[0].necNextAtt.text = ((maintoadd.Level + 1 + necTier) * necAtt * rebirth).ToString();
                mainDataList[0].necNextHp.text = (((maintoadd.Level + 1 + necTier) * necHp + 400) * rebirth).ToString();


                // These feed PlayerParams, and InitParams is called only after both are assigned.
                // Keep that order when adding stats here.
                playerParams.attackMinReceive = (maintoadd.Level + necTier) * necAtt * rebirth;
                playerParams.maxHpReceive = ((maintoadd.Level + necTier) * necHp + 400) * rebirth;

                // At the cap, each item's next-level preview is overwritten with "0", here and in
                // the blocks below.
                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[0].necNextAtt.text = "0";
                    mainDataList[0].necNextHp.text = "0";
                }
                playerParams.InitParams();

            }

            if (maintoadd.ID == 1)
            {
                // Items 1 to 3 scale linearly, with no rebirth factor. Level 4 with necMp 25 gives
                // a maxMp of 100 and a preview of 125.
                mainDataList[1].necMpAmount.text = (maintoadd.Level * necMp).ToString();
                mainDataList[1].necNextMpAmount.text = ((maintoadd.Level + 1) * necMp).ToString();

                SummonManager.instance.maxMp = maintoadd.Level * necMp;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[1].necNextMpAmount.text = "0";
                }
            }
            if (maintoadd.ID == 2)
            {
                mainDataList[2].necMpRe.text = (maintoadd.Level * necMpRe).ToString();
                mainDataList[2].necNextMpRe.text = ((maintoadd.Level + 1) * necMpRe).ToString();

                // Item 2's per-level value goes to SummonManager.coolTime.
                SummonManager.instance.coolTime = maintoadd.Level * necMpRe;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[2].necNextMpRe.text = "0";
                }
            }
            if (maintoadd.ID == 3)
            {
                mainDataList[3].necHpRe.text = (maintoadd.Level * necHpRe).ToString();
                mainDataList[3].necNextHpRe.text = ((maintoadd.Level + 1) * necHpRe).ToString();


                playerParams.HPReReceive = maintoadd.Level * necHpRe;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[3].necNextHpRe.text = "0";
                }
            }

            if (maintoadd.ID == 4)
            {
                // The text shows a tenth of the product as a float, while attackAniSpeed gets the
                // unscaled int. Level 3 with necAttSpeed 5 displays 1.5 but sets 15.
                mainDataList[4].necAttSpeed.text = ((float)maintoadd.Level * (float)necAttSpeed/10).ToString();
                mainDataList[4].necNextAttSpeed.text = ((float)(maintoadd.Level + 1) * (float)necAttSpeed / 10).ToString();

                playerFSM.attackAniSpeed = maintoadd.Level * necAttSpeed;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[4].necNextAttSpeed.text = "0";
                }
            }
            if (maintoadd.ID == 5)
            {
                mainDataList[5].necMoveSpeed.text = ((float)maintoadd.Level * (float)necMoveSpeed/10).ToString();
                mainDataList[5].necNextMoveSpeed.text = ((float)(maintoadd.Level + 1) * (float)necMoveSpeed/10).ToString();

                // Item 5 writes the same unscaled product to both moveAniSpeed and movePlusSpeed.
                // Its text uses a tenth, as item 4's does.
                playerFSM.moveAniSpeed = maintoadd.Level * necMoveSpeed;
                playerFSM.movePlusSpeed = maintoadd.Level * necMoveSpeed;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[5].necNextMoveSpeed.text = "0";
                }
            }
            if (maintoadd.ID == 6)
            {
                // The summon slot limit is 2 + Level, so level 1 gives 3. The same value goes to
                // summmonSoltb and SummonManager.disposableSlotCount, and SummonLevel mirrors the
                // level.
                mainDataList[6].soulSlotMax.text = (2+maintoadd.Level).ToString();
                mainDataList[6].soulNextSlotMax.text = (2 + (maintoadd.Level + 1)).ToString();

                summmonSoltb.text = (2 + maintoadd.Level).ToString();
                summmonSlotf.text = soulSummonSlots.ToString();

                SummonLevel = maintoadd.Level;

                SummonManager.instance.disposableSlotCount = 2 + maintoadd.Level;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[6].soulNextSlotMax.text = "0";
                }
            }
            if (maintoadd.ID == 7)
            {
                // Summon time is a 20-second base plus Level * soulSummonTime, so Level 2 with
                // soulSummonTime 5 gives "30sec". At the cap the preview becomes "0", without the
                // suffix.
                mainDataList[7].soulSummonTime.text = (20 + (maintoadd.Level * soulSummonTime)).ToString() + "sec";
                mainDataList[7].soulNextSummonTime.text = (20 + ((maintoadd.Level+1) * soulSummonTime)).ToString() + "sec";

                soulSummonTimeReceive = 20 + (maintoadd.Level * soulSummonTime);

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[7].soulNextSummonTime.text = "0";
                }
            }
                        

            // Any value other than 0 shows the diamond icon, while LevelUpButton and FixedUpdate
            // act only on 0 and 1.
            if (maintoadd.Gold0_Dia1 == 0)
            {
                mainDataList[i].costIcon.sprite = goldIcon;
            }
            else
            {
                mainDataList[i].costIcon.sprite = diaIcon;
            }
            // The price grows with the square of the level, so Level 3 with Cost 20 costs 3 * 20 *
            // 3 = 180. Item 0 is then re-priced with the rebirth factor, matching what
            // LevelUpButton charges.
            int price = maintoadd.Level * maintoadd.Cost * maintoadd.Level;
            mainDataList[i].cost.text = price.ToString();

            if (maintoadd.ID == 0)
            {
                int rebirthPrice = maintoadd.Level * maintoadd.Cost * maintoadd.Level * rebirth;
                mainDataList[0].cost.text = rebirthPrice.ToString();
            }

            // At the cap the price text becomes "MAX". Item 0 shows "REBIRTH" instead, and
            // LevelUpButton answers a click on it by opening the rebirth screen when on stage 0.
            if (maintoadd.Level == maintoadd.MaxLevel)
            {
                mainDataList[i].cost.text = "MAX";
                if (maintoadd.ID == 0)
                {
                    mainDataList[0].cost.text = "REBIRTH";

                }
            }
            // The lambda captures this pass's maintoadd, so each button raises its own item.
            // InitMainData is only called from Start, so each button gets a single listener here.
            mainDataList[i].thisButton.onClick.AddListener(() => {
                LevelUpButton(maintoadd);
            });

        }
    }

    /// <summary>
    /// Charges Level * Cost * Level in the item's currency, times rebirth for item 0. It then
    /// raises the level by one, saves it under MainLevel plus the ID, refreshes all rows and
    /// reports the upgrade to QuestManager. The click sound plays even when the purchase is
    /// refused.
    /// </summary>
    void LevelUpButton(Main maintoadd)
    {
        SoundManager.instance.UIButtonSound();
        if (maintoadd.Level < maintoadd.MaxLevel)
        {
            if (maintoadd.Gold0_Dia1 == 0)
            {
                // When item 0 lacks the gold, nothing happens beyond the click sound, and no
                // not-enough message is shown for it.
                if (maintoadd.ID == 0)
                {
                    if (CostManager.instance.goldcost >= maintoadd.Level * maintoadd.Cost * maintoadd.Level * rebirth)
                    {
                        CostManager.instance.SubToGold(maintoadd.Level * maintoadd.Cost * maintoadd.Level * rebirth);
                        maintoadd.Level += 1;
                        PlayerPrefs.SetInt("MainLevel" + maintoadd.ID, maintoadd.Level);
                        UpdateMainData();
                        QuestManager.instance.NECUpCount();

                    }
                }
                else
                {
                    if (CostManager.instance.goldcost >= maintoadd.Level * maintoadd.Cost * maintoadd.Level)
                    {
                        // The price uses the level before the increment, so going from 3 to 4 with
                        // Cost 10 charges 3 * 10 * 3 = 90.
                        CostManager.instance.SubToGold(maintoadd.Level * maintoadd.Cost * maintoadd.Level);
                        maintoadd.Level += 1;
                        PlayerPrefs.SetInt("MainLevel" + maintoadd.ID, maintoadd.Level);
                        UpdateMainData();
                        QuestManager.instance.NECUpCount();
                    }
                    else
                    {
                        CostManager.instance.NotEnoughCost(TranslationManager.instance.NotEnoughCostInfo[2]);
                    }
                }
            }
            // This is a separate if, not an else. A gold purchase leaves Gold0_Dia1 at 0, so one
            // click never pays in both currencies.
            if (maintoadd.Gold0_Dia1 == 1)
            {
                if (CostManager.instance.diacost >= maintoadd.Level * maintoadd.Cost * maintoadd.Level)
                {
                    CostManager.instance.SubToDia(maintoadd.Level * maintoadd.Cost * maintoadd.Level);
                    maintoadd.Level += 1;
                    PlayerPrefs.SetInt("MainLevel" + maintoadd.ID, maintoadd.Level);
                    UpdateMainData();
                    QuestManager.instance.NECUpCount();
                }
                else
                {
                    CostManager.instance.NotEnoughCost(TranslationManager.instance.textInfo[10]);
                }
            }
        }
        else
        {
            // At the cap only item 0 has an action. The rebirth screen opens when StageManager's
            // current stage is 0; on any other stage, the notice at textInfo 18 appears instead.
            if (maintoadd.ID == 0)
            {
                if(StageManager.instance.curStageId == 0)
                {
                    UIManager.instance.RebirthScreenOpen();
                }
                else
                {
                    CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[18]);
                }
                
            }
            else
            {
                CostManager.instance.NotEnoughCost(TranslationManager.instance.NotEnoughCostInfo[1]);
            }
            // Rows are refreshed after a click at the cap as well.
            UpdateMainData();
        }
    }

    /// <summary>
    /// Recomputes every row and every pushed stat with the same formulas as InitMainData. Unlike
    /// InitMainData, it reads levels from the fetched items rather than PlayerPrefs, and it adds no
    /// listeners or database entries. Any change to a formula must be made in both methods.
    /// </summary>
    void UpdateMainData()
    {
        for (int i = 0; i < mainDataList.Length; i++)
        {
            // Levels come from whatever FetchMainByID returns now, not from database.
            Main maintoadd = mainDataBase.FetchMainByID(i);
            mainDataList[i].title.text = maintoadd.Title;
            mainDataList[i].level.text = maintoadd.Level.ToString();

            player = GameObject.FindWithTag("Player");
            playerParams = player.GetComponent<PlayerParams>();
            playerFSM = player.GetComponent<PlayerFSM>();

            if (maintoadd.ID == 0)
            {
                // These are the same item 0 formulas as in InitMainData, so a level or rebirth
                // change updates the shown and the applied attack and health together.
                mainDataList[0].necAtt.text = ((maintoadd.Level + necTier) * necAtt* rebirth).ToString();
                mainDataList[0].necHp.text = (((maintoadd.Level + necTier) * necHp + 400) * rebirth).ToString();
                mainDataList[0].necNextAtt.text = ((maintoadd.Level + 1 + necTier) * necAtt * rebirth).ToString();
                mainDataList[0].necNextHp.text = (((maintoadd.Level + 1 + necTier) * necHp + 400 )* rebirth).ToString();

                playerParams.attackMinReceive = (maintoadd.Level + necTier) * necAtt * rebirth;
                playerParams.maxHpReceive = ((maintoadd.Level + necTier) * necHp + 400) * rebirth;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[0].necNextAtt.text = "0";
                    mainDataList[0].necNextHp.text = "0";
                }
                playerParams.InitParams();
            }
            if (maintoadd.ID == 1)
            {
                mainDataList[1].necMpAmount.text = (maintoadd.Level * necMp).ToString();
                mainDataList[1].necNextMpAmount.text = ((maintoadd.Level + 1) * necMp).ToString();

                SummonManager.instance.maxMp = maintoadd.Level * necMp;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[1].necNextMpAmount.text = "0";
                }
            }
            if (maintoadd.ID == 2)
            {
                mainDataList[2].necMpRe.text = (maintoadd.Level * necMpRe).ToString();
                mainDataList[2].necNextMpRe.text = ((maintoadd.Level + 1) * necMpRe).ToString();

                SummonManager.instance.coolTime = maintoadd.Level * necMpRe;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[2].necNextMpRe.text = "0";
                }
            }
            if (maintoadd.ID == 3)
            {
                mainDataList[3].necHpRe.text = (maintoadd.Level * necHpRe).ToString();
                mainDataList[3].necNextHpRe.text = ((maintoadd.Level + 1) * necHpRe).ToString();

                playerParams.HPReReceive = maintoadd.Level * necHpRe;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[3].necNextHpRe.text = "0";
                }
            }

            if (maintoadd.ID == 4)
            {
                mainDataList[4].necAttSpeed.text = ((float)maintoadd.Level * (float)necAttSpeed/10).ToString();
                mainDataList[4].necNextAttSpeed.text = ((float)(maintoadd.Level + 1) * (float)necAttSpeed/10).ToString();

                playerFSM.attackAniSpeed = maintoadd.Level * necAttSpeed;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[4].necNextAttSpeed.text = "0";
                }
            }
            if (maintoadd.ID == 5)
            {
                mainDataList[5].necMoveSpeed.text = ((float)maintoadd.Level * (float)necMoveSpeed/10).ToString();
                mainDataList[5].necNextMoveSpeed.text = ((float)(maintoadd.Level + 1) * (float)necMoveSpeed/10).ToString();

                playerFSM.moveAniSpeed = maintoadd.Level * necMoveSpeed;
                playerFSM.movePlusSpeed = maintoadd.Level * necMoveSpeed;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[5].necNextMoveSpeed.text = "0";
                }
            }
            if (maintoadd.ID == 6)
            {
                mainDataList[6].soulSlotMax.text = (2+maintoadd.Level).ToString();
                mainDataList[6].soulNextSlotMax.text = (2 + (maintoadd.Level + 1)).ToString();

                summmonSoltb.text = (2 + maintoadd.Level).ToString();
                summmonSlotf.text = soulSummonSlots.ToString();

                SummonLevel = maintoadd.Level;

                SummonManager.instance.disposableSlotCount = 2 + maintoadd.Level;

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[6].soulNextSlotMax.text = "0";
                }
            }
            if (maintoadd.ID == 7)
            {
                mainDataList[7].soulSummonTime.text = (20 + (maintoadd.Level * soulSummonTime)).ToString() + "sec";
                mainDataList[7].soulNextSummonTime.text = (20 + ((maintoadd.Level + 1) * soulSummonTime)).ToString() + "sec";

                soulSummonTimeReceive = 20 + (maintoadd.Level * soulSummonTime);

                if (maintoadd.Level == maintoadd.MaxLevel)
                {
                    mainDataList[7].soulNextSummonTime.text = "0";
                }
            }

            if (maintoadd.Gold0_Dia1 == 0)
            {
                mainDataList[i].costIcon.sprite = goldIcon;
            }
            else
            {
                mainDataList[i].costIcon.sprite = diaIcon;
            }
            // Uses the same squared price, and the same rebirth factor for item 0, as
            // InitMainData.
            int price = maintoadd.Level * maintoadd.Cost * maintoadd.Level;
            mainDataList[i].cost.text = price.ToString();

            if (maintoadd.ID == 0)
            {
                int rebirthPrice = maintoadd.Level * maintoadd.Cost * maintoadd.Level * rebirth;
                mainDataList[0].cost.text = rebirthPrice.ToString();
            }

            if (maintoadd.Level == maintoadd.MaxLevel)
            {
                mainDataList[i].cost.text = "MAX";
                if (maintoadd.ID == 0)
                {
                    mainDataList[0].cost.text = "REBIRTH";

                }
            }
        }
    }

    /// <summary>
    /// On every physics step, enables only the buttons whose next level is affordable and shows
    /// newButton when at least one is. Rows at the cap are skipped, so their buttons keep the
    /// interactable state they last had.
    /// </summary>
    private void FixedUpdate()
    {
        newButtonOn = 0;
        for (int i = 0; i < database.Count; i++)
        {
            if (database[i].Level < database[i].MaxLevel)
            {
                if (database[i].Gold0_Dia1 == 0)
                {
                    // ID 0 is priced with the rebirth factor, as LevelUpButton charges it.
                    if (CostManager.instance.goldcost >= database[i].Level * database[i].Cost * database[i].Level * (database[i].ID == 0 ? rebirth : 1))
                    {
                        newButtonOn = 1;
                        // The check is >=, so a price equal to the current gold counts as
                        // affordable.
                        mainDataList[i].GetComponent<MainData>().thisButton.GetComponent<Button>().interactable = true;

                    }
                    else
                    {
                        mainDataList[i].GetComponent<MainData>().thisButton.GetComponent<Button>().interactable = false;

                    }
                }
                if (database[i].Gold0_Dia1 == 1)
                {
                    if (CostManager.instance.diacost >= database[i].Level * database[i].Cost * database[i].Level)
                    {
                        // When ID 6 is affordable, its button is enabled but it does not turn on
                        // newButton.
                        if (database[i].ID != 6)
                        {
                            newButtonOn = 1;
                        }
                        mainDataList[i].GetComponent<MainData>().thisButton.GetComponent<Button>().interactable = true;
                    }
                    else
                    {
                        mainDataList[i].GetComponent<MainData>().thisButton.GetComponent<Button>().interactable = false;
                    }
                }
            }
        }
        // newButton reflects the whole list, so it is set once, after the loop.
        if(newButtonOn == 0)
        {
            newButton.SetActive(false);
        }
        else
        {
            newButton.SetActive(true);
        }
        

    }

    /// <summary>
    /// Sells one summon slot for diamonds, up to 20 slots. The price is slotCount squared times
    /// 100, so going from 5 to 6 slots costs 2500.
    /// </summary>
    public void AddToSolt1()
    {
        if (SummonManager.instance.slotCount >= 20)
        {
            CostManager.instance.NotEnoughCost(TranslationManager.instance.textInfo[19]);
            
        }
        else
        {
            // The price is read before slotCount rises, and the new count is saved as
            // MemberslotCount after SetSlot.
            if (CostManager.instance.diacost >= SummonManager.instance.slotCount * SummonManager.instance.slotCount * 100)
            {
                CostManager.instance.SubToDia(SummonManager.instance.slotCount * SummonManager.instance.slotCount * 100);
                SummonManager.instance.slotCount += 1;
                SummonManager.instance.SetSlot();
                PlayerPrefs.SetInt("MemberslotCount", SummonManager.instance.slotCount);
                UpgradeManager.instance.AddSlot();
            }
            else
            {
                CostManager.instance.NotEnoughCost(TranslationManager.instance.textInfo[10]);
            }
        }
    }


    /// <summary>
    /// Adds one slot without charge. Unlike AddToSolt1, it does not check the 20-slot limit, but it
    /// saves and notifies UpgradeManager the same way.
    /// </summary>
    public void AddToSoltRebirth()
    {
            SummonManager.instance.slotCount += 1;
            SummonManager.instance.SetSlot();
            PlayerPrefs.SetInt("MemberslotCount", SummonManager.instance.slotCount);
            UpgradeManager.instance.AddSlot();

    }

    /// <summary>
    /// Sells one bag slot for (slotAmount - 34) * 10 diamonds. At 34 slots the next one costs 0 and
    /// at 40 it costs 60, rising by 10 for each slot.
    /// </summary>
    public void AddToBagSolt1()
    {

        if (CostManager.instance.diacost >= (Inventory.instance.slotAmount - 34) *10)
        {
            CostManager.instance.SubToDia((Inventory.instance.slotAmount - 34) * 10);
            Inventory.instance.slotAmount += 1;
            Inventory.instance.SetSlot();
            // The new count persists under BagSlotCount.
            PlayerPrefs.SetInt("BagSlotCount", Inventory.instance.slotAmount);
        }
        else
        {
            CostManager.instance.NotEnoughCost(TranslationManager.instance.textInfo[10]);

        }

    }
}
