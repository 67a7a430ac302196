/*
 * Runs the player's summon mana and unit spawning. A self-restarting coroutine adds coolTime/10
 * mana every 0.2 seconds, clamps it to maxMp, refreshes the slot texts and passes the mana to the
 * player's PlayerParams through MPUp. GetSummonMana charges summonMp times MainManager's
 * SummonLevel and takes a unit from the matching ObjectPooler at a grave. That unit is one-use
 * when all slots are taken or it is already in the upgrade inventory, and it is added to the
 * inventory otherwise. SummmonSkill spawns ten pooled units around the player, each with HP and
 * attack equal to the given damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SummonManager : MonoBehaviour
{
    private int MPLevel;
    private int MPCoolLevel;
    
    
    /// <summary>
    /// Counts summon attempts in GetSummonMana; SetSummonMana zeroes it once mana covers the summon
    /// cost.
    /// </summary>
    private int summmonInfoTime;
    private PlayerParams playerParams; //플레이어 파람스
    public GameObject summmonInfo;
    public Text summmonInfoText;
    public Text summmonSlotf;
    public Text summmonSoltb;
    public Text curMpText;
    public Text maxMpText;
    public Text curMpText01;
    public Text maxMpText01;
    public GameObject Player;
    /// <summary>
    /// Set by the first instance to run Awake; later copies leave it unchanged.
    /// </summary>
    public static SummonManager instance;
    public ObjectPooler[] Units;
    public float curMp; //현재 마나량
    public float maxMp; //맥스 마나량
    public float coolTime; //쿨타임
    public float summonMp; //소환비용
    public float[] maxMpList; // 각 레벨 별 맥스 마나량
    public int slotCount = 6; //소환유닛 슬롯 수
    private bool SummonFalse;
    public int disposableSlotCount; //일회용 유닛 배치 수

    void Awake()
    {
        if(instance==null)
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

        summonMp = 10;
        // The saved count is raised to at least 6, so a saved value of 4 still gives 6 slots.
        slotCount = PlayerPrefs.GetInt("MemberslotCount",6);
        if (slotCount < 6)
        {
            slotCount = 6;
        }
        // Starts the 0.2-second regen loop; each tick starts the next one from SetSummonMana, so
        // it keeps repeating while this component runs coroutines.
        StartCoroutine(SummonTimeFactory());
        PlayerFind();
        InitMpBarSize();
    }
    
    private void PlayerFind()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        playerParams = Player.GetComponent<PlayerParams>();
    }
    public void InitMpBarSize()
    {
        // Negative mana is clamped to 0 without updating the player's bar; only a positive value
        // finds the Player again and passes curMp and maxMp to MPUp.
        if (curMp <= 0)
        {
            curMp = 0;
        }
        
        else
        {
            PlayerFind();
            playerParams.MPUp( curMp, maxMp);

        }
        
    }

    //소환 마나자연회복량계산
    public void SetSummonMana()   
    {

        // Regeneration per 0.2-second tick: with coolTime 5 this adds 0.5, which is 2.5 mana per
        // second.
        curMp += coolTime / 10;
        summmonSlotf.text = string.Empty + Mathf.Round(UpgradeManager.instance.curUpgradeSlot);
        summmonSoltb.text = string.Empty + Mathf.Round(slotCount);
        MainManager.instance.summmonSlotf.text = MainManager.instance.soulSummonSlots.ToString();

        // The cost scales with SummonLevel: summonMp 10 at level 3 needs 30 mana.
        if (curMp >= summonMp*MainManager.instance.SummonLevel)
        {
            if (slotCount > UpgradeManager.instance.curUpgradeSlot)
            {
                SummonFalse = false;
            }
            
            summmonInfoTime = 0; // 정보창 텀 제거
        }

        // Clamping after the regen keeps curMp from staying above maxMp: 99.8 plus 0.5 with maxMp
        // 100 becomes 100.
        UpdateAfterReceiveSummonMana();

        // Starting the next wait here is what keeps one tick every 0.2 seconds, since
        // SummonTimeFactory itself runs only once.
        StartCoroutine(SummonTimeFactory());

    }

    //소환 비용 부족 정보창 출력시간
    public IEnumerator SummmonInfosec() // 부족 정보창
    {
        yield return new WaitForSeconds(2f);
        summmonInfo.SetActive(false);
    }

    public void SummmonSkill(int level, int damage)
    {
        int SummonNumber = 0;

        // Later checks overwrite earlier ones, so the highest threshold reached wins: level 45
        // picks id 7, level 95 picks 21, and only exactly 100 picks 43. The Units index below
        // needs an id of at least 1, which a level of at least 1 gives.
        if (level >= 1) SummonNumber = 1;
        if (level >= 10) SummonNumber = 2;
        if (level >= 20) SummonNumber = 3;
        if (level >= 30) SummonNumber = 4;
        if (level >= 40) SummonNumber = 7;
        if (level >= 50) SummonNumber = 6;
        if (level >= 60) SummonNumber = 10;
        if (level >= 70) SummonNumber = 51;
        if (level >= 80) SummonNumber = 18;
        if (level >= 90) SummonNumber = 21;
        if (level == 100) SummonNumber = 43;


        Item unitInfo = UpgradeManager.instance.Upgradedatabase.FetchItemByID(SummonNumber);

        // Each of the ten units is one-use, marked as a skill unit, and gets HP and attack both
        // equal to damage.
        for (int i = 0; i < 10; i++)
        {
            GameObject making = Units[SummonNumber - 1].GetPooledObject();

            making.gameObject.SetActive(true);

            making.GetComponent<UnitFSM>().disposable = true;
            making.GetComponent<UnitFSM>().enemy = false;

            making.GetComponent<UnitFSM>().Reseting();
            making.GetComponent<UnitFSM>().skillUnit = true;

            making.GetComponent<PlayerParams>().enemy = false;
            making.GetComponent<PlayerParams>().maxHpReceive = damage;
            making.GetComponent<PlayerParams>().attackMinReceive = damage;
            making.GetComponent<PlayerParams>().InitParams();

            float randomX = Random.Range(-2.5f, 2.5f);
            // Offsets are drawn per unit, spreading units up to 2.5 to either side and from 5
            // below to 3 above the player.
            float randomY = Random.Range(-5f, 3f);

            making.transform.position = new Vector3(Player.transform.position.x + randomX, Player.transform.position.y + randomY, 0);
        }
    }


    //소환 정보 생성
    public void SummonUnitInit(GameObject Unit, int id)
    {
        // Copies the item's Hp and Att into the unit's receive fields before InitParams applies
        // them, so id must exist in the upgrade database.
        Item unitStats = UpgradeManager.instance.Upgradedatabase.FetchItemByID(id);

        Unit.GetComponent<PlayerParams>().maxHpReceive = unitStats.Hp;
        Unit.GetComponent<PlayerParams>().attackMinReceive = unitStats.Att;
        Unit.GetComponent<PlayerParams>().InitParams();
    }

    //소환 생성
    public void GetSummonMana(int MonNum, Vector3 MonPos, GameObject grave)
    {
        //소환일 경우
        if (curMp < summonMp*MainManager.instance.SummonLevel)
        {
            // Not enough mana: nothing is spent or spawned, the grave's alreadyAct flag is
            // cleared, and the message hides after two seconds.
            summmonInfo.SetActive(true);
            summmonInfoText.text = TranslationManager.instance.NotEnoughCostInfo[7];
            StartCoroutine(SummmonInfosec());
            grave.GetComponent<Grave>().alreadyAct = false;

        }

        else if (slotCount <= UpgradeManager.instance.curUpgradeSlot)
        {
            // All slots are filled, so the unit is still paid for and summoned, but it is made
            // one-use and counted in soulSummonSlots instead of being added to the inventory.
            summmonInfo.SetActive(true);
            summmonInfoText.text = TranslationManager.instance.NotEnoughCostInfo[8];
            StartCoroutine(SummmonInfosec());
            curMp -= summonMp*MainManager.instance.SummonLevel;
            
            // MonNum is one-based: id 1 draws from Units[0].
            GameObject makingDisp = Units[MonNum - 1].GetPooledObject();

            makingDisp.gameObject.SetActive(true);

            makingDisp.GetComponent<UnitFSM>().disposable = true;
            makingDisp.GetComponent<UnitFSM>().enemy = false;
            makingDisp.GetComponent<UnitFSM>().Enemy = null;

            makingDisp.GetComponent<UnitFSM>().Reseting();

            makingDisp.GetComponent<PlayerParams>().enemy = false;
            makingDisp.GetComponent<PlayerParams>().disposable = true;

            makingDisp.GetComponent<PlayerParams>().InitParams();

            //소환 유닛 수치 초기화
            SummonUnitInit(makingDisp, MonNum);
            MainManager.instance.soulSummonSlots++;

            makingDisp.transform.position = MonPos;

            grave.GetComponent<Grave>().alreadyAct = false;
            // Hiding the grave consumes it once its unit has been spawned.
            grave.gameObject.SetActive(false);

            QuestManager.instance.SummonCount();
        }
        else if (UpgradeManager.instance.CheckIfUnitIsInInventory(MonNum))
        {
            //마나는 소모
            curMp -= summonMp*MainManager.instance.SummonLevel;
            // A unit already in the inventory is also spawned as one-use and is not added to the
            // inventory again.
            summmonInfo.SetActive(true);
            summmonInfoText.text = TranslationManager.instance.NotEnoughCostInfo[9];
            StartCoroutine(SummmonInfosec());

            GameObject makingDisp = Units[MonNum - 1].GetPooledObject();

            makingDisp.gameObject.SetActive(true);

            makingDisp.GetComponent<UnitFSM>().disposable = true;
            makingDisp.GetComponent<UnitFSM>().enemy = false;
            makingDisp.GetComponent<UnitFSM>().Enemy = null;

            makingDisp.GetComponent<UnitFSM>().Reseting();

            makingDisp.GetComponent<PlayerParams>().enemy = false;
            makingDisp.GetComponent<PlayerParams>().disposable = true;

            makingDisp.GetComponent<PlayerParams>().InitParams();

            //소환 유닛 수치 초기화
            SummonUnitInit(makingDisp, MonNum);
            MainManager.instance.soulSummonSlots++;

            makingDisp.transform.position = MonPos;

            grave.GetComponent<Grave>().alreadyAct = false;
            grave.gameObject.SetActive(false);

            QuestManager.instance.SummonCount();

        }

        else //계속 유닛이 쌓이는 상태면 그대로 유지시킴
        {
            //마나는 소모
            curMp -= summonMp*MainManager.instance.SummonLevel;

            GameObject making = Units[MonNum - 1].GetPooledObject();

            making.gameObject.SetActive(true);

            // Only this branch makes a lasting unit and records it with AddUpgradeItem.
            making.GetComponent<UnitFSM>().disposable = false;
            making.GetComponent<UnitFSM>().enemy = false;
            making.GetComponent<UnitFSM>().Enemy = null;

            making.GetComponent<UnitFSM>().Reseting();

            making.GetComponent<PlayerParams>().enemy = false;
            making.GetComponent<PlayerParams>().disposable = false;
            //소환 유닛 수치 초기화
            SummonUnitInit(making, MonNum);

            making.transform.position = MonPos;

            grave.GetComponent<Grave>().alreadyAct = false;
            grave.gameObject.SetActive(false);
            UpgradeManager.instance.AddUpgradeItem(MonNum, 1, false, 0);
            QuestManager.instance.SummonCount();
        }
            
        

        // Runs after every branch, including a failed attempt; InitMpBarSize then shows the
        // reduced mana.
        summmonInfoTime++;
        InitMpBarSize();
        return;
    }


    //마나 최대치 넘어갈시 처리
    public void UpdateAfterReceiveSummonMana()
    {
        if (curMp> maxMp)
        {
            curMp = maxMp;
        }

    }
    IEnumerator SummonTimeFactory()
    { 
        yield return new WaitForSeconds(0.2f);
        SetSummonMana();
        
        // Looks the player up again if the reference was never set, before passing on the new
        // mana.
        if (playerParams == null)
        {
            PlayerFind();
            playerParams.MPUp( curMp, maxMp);
        }
        else
        {
            playerParams.MPUp( curMp, maxMp);

        }
       
    }

    public void SetSlot()
    {
        // Refreshes only the slot-total text; SetSummonMana also refreshes it on every tick.
        summmonSoltb.text = string.Empty + Mathf.Round(slotCount);

    }
}
