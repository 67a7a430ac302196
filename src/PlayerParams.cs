/*
 * Holds and computes the combat stats of a unit: the player, allied units, disposable allies or
 * enemies. InitParams chooses the formula from the enemy, player and disposable flags. Enemy and
 * disposable stats scale with a stage grade and stage id, read from BossLevelManager when its
 * stageGrade is nonzero and from StageManager otherwise. Damage enters through SetEnemyAttack, and
 * UpdateAfterReceiveAttack clamps HP at 0, raises deadEvent and rescales hpBar by curHp / maxHp.
 * Start runs StartParams only for the player; StartParams begins a five-second regeneration loop
 * for non-enemies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PlayerParams : MonoBehaviour
{

    public string unitname;
    /// <summary>
    /// Mirrors of the stats: HPInspector holds maxHp after InitParams and curHp after each hit;
    /// ATTInspector holds attackMax.
    /// </summary>
    public int HPInspector;
    public int ATTInspector;
    public int attackMinReceive; // 속성.
    public int maxHpReceive;
    public int attackMinPlusReceive; // 속성.
    public int maxHpPlusReceive;
    /// <summary>
    /// HP restored per regeneration tick, before the StageManager.hpHomeRe multiplier.
    /// </summary>
    public int HPRe;
    public int HPReReceive;
    public int attackMinSkillPlusReceive; // 액티브 스킬로 얻은 상승값.
    public int maxHpSkillPlusReceive;
    public int HPReSkillReceive;
    public int passiveattackMinSkillPlusReceive; // 패시브 스킬로 얻은 상승값.
    public int passivemaxHpSkillPlusReceive;
    public int passiveHPReSkillReceive;
    public Image hpBar;
    /// <summary>
    /// Container toggled to show or hide the HP bar. Allied non-player units hide it at full HP.
    /// </summary>
    public GameObject HpTurnoff;


    public int pluscost;
    public int unitNum; // 정렬 방식을 바꾸면 여기도 고쳐 줘야 한다!!!
    /* 유닛이 누구인지 구별해주는 데이터 부모 유닛 넘버.
1. 뉴비	- 뉴비1
2. 초보 뉴비 - 뉴비2
3. 젊은 뉴비 - 뉴비3
4. 어린 뉴비 - 뉴비4
5. 신입 뉴비 - 뉴비5
6. 멍때림 뉴비 - 뉴비6
7. 말 더듬 뉴비 - 뉴비7
8. 짜른 뉴비 - 뉴비8
9. 주저 뉴비 - 뉴비9
10. 소심 뉴비 - 뉴비10
    */
    public Image mpBar;
    public bool enemy;
    public bool player;
    public bool M_Boss;
    public bool Stage_Boss;
    public bool Level_Boss;
    /// <summary>
    /// NonSerialized, so the instance created here is the one listeners attach to.
    /// UpdateAfterReceiveAttack invokes it.
    /// </summary>
    [System.NonSerialized] public UnityEvent deadEvent = new UnityEvent();


    public int level { get; set; }          // 레벨
    public int maxHp { get; set; }          // 체력
    public int curHp { get; set; }          // 현재 체력
    public int attackMin { get; set; }      // 최소공
    public int attackMax { get; set; }      // 최대공
    public int defense { get; set; }        // 방어
    public bool isDead { get; set; }        // 죽었니?
    public int curExp { get; set; }         // 현재 경험치
    public int expToNextLevel { get; set; } // 다음레벨까지 필요한 경험치
    public int money { get; set; }          // 소유 금액

    public int exp { get; set; }
    public int rewardMoney { get; set; }
    /// <summary>
    /// Hidden by InitParams unless grade is 7.
    /// </summary>
    public GameObject godTier;
    public int HpRecovery = 10;
    public int grade;
    /// <summary>
    /// Copied from the CollectionManager entry for unitNum by PlusLevelUpdate.
    /// </summary>
    public int plusLevel;

    public bool disposable;
    #region Monobehaviour Callbacks

    void Start()
    {
        InitParams();
        if (player)
        {
            StartParams();
        }

    }
    #endregion
    /// <summary>
    /// Fills every stat from scratch, so calling it again resets HP to full.
    /// </summary>
    public void InitParams()
    {
        if (godTier != null && grade != 7)
        {
            godTier.gameObject.SetActive(false);
        }

        if (!enemy)
        {
            if (!player)
            {
                if (disposable)
                {
                    int stageGrade = 0;
                    int stageId = 0;
                    // 경사면 보스와 차등을 둔다.

                    if (BossLevelManager.instance.stageGrade != 0)
                    {
                        stageGrade = BossLevelManager.instance.stageGrade;
                        stageId = BossLevelManager.instance.curStageId;
                    }
                    else
                    {
                        stageGrade = StageManager.instance.stageGrade;
                        stageId = StageManager.instance.curStageId;
                    }

                    // maxHp comes to 30 × grade² × id. Grade 2, stage 3 gives 360 HP, attackMin 12
                    // and attackMax 24.
                    maxHp = 15 * stageGrade * (stageGrade * 2) * stageId;
                    attackMin = stageGrade * stageGrade * stageId;
                    attackMax = 2 * stageGrade * stageGrade * stageId;
                    gameObject.transform.localScale = Vector3.one;
                    HpTurnoff.gameObject.SetActive(true);
                    curHp = maxHp;
                    defense = 1;


                    exp = 10;
                    // Integer division: 360 HP regenerates 3 per tick; anything under 100 HP is
                    // raised to 1.
                    HPRe = maxHp / 100; // 100분의 1 회복.
                    if (HPRe < 1)
                    {
                        HPRe = 1;
                    }


                    HPInspector = maxHp;
                    HPInspector = maxHp;
                    isDead = false;
                    hpBar.color = new Color32(0, 0xff, 0xd5, 255);
                    HPInspector = maxHp;
                    ATTInspector = attackMax;
                    InitHpBarSize();
                }
                else
                {
                    HPRe = 2;
                    HPRe = HPRe + HPReReceive + passiveHPReSkillReceive;
                    unitname = "Unit";
                    level = 1;
                    // The doubled "+ +" is a unary plus, so this is a plain sum of the four HP
                    // sources.
                    maxHp = maxHpReceive + maxHpPlusReceive + + maxHpSkillPlusReceive + passivemaxHpSkillPlusReceive;
                    // 기본 체력 + 골드로 업그레이드 가능 체력 + 액티브 스킬화 패시브 스킬로 상승된 체력.
                    curHp = maxHp;
                    attackMin = attackMinReceive + attackMinPlusReceive + + attackMinSkillPlusReceive + passiveattackMinSkillPlusReceive;
                    // attackMin and attackMax get the same sum, so allied attacks never vary.
                    attackMax = attackMinReceive + attackMinPlusReceive + + attackMinSkillPlusReceive + passiveattackMinSkillPlusReceive;
                    defense = 1;
                    curExp = 0;
                    money = 0;
                    isDead = false;
                    hpBar.color = new Color32(0, 0xff, 0xd5, 255);
                    HPInspector = maxHp;
                    ATTInspector = attackMax;
                    InitHpBarSize();
                    // A member gets its collection bonus each time; one-time units, units raised
                    // by the summon skill and bubbles have none.
                    UnitFSM fsm = GetComponent<UnitFSM>();
                    if (!fsm.disposable && !fsm.bubbleEffect)
                    {
                        PlusLevelUpdate();
                    }
                }

            }

            // The player's attack is attackMinReceive for both bounds, and regeneration is
            // HPReReceive.
            if (player)
            {
                HPRe = HPReReceive;
                unitname = "Player";
                level = 1;
                maxHp = maxHpReceive;
                curHp = maxHp;
                attackMin = attackMinReceive;
                attackMax = attackMinReceive;
                defense = 1;
                curExp = 0;
                money = 0;
                isDead = false;
                hpBar.color = new Color32(0, 0xff, 0xd5, 255);
                HPInspector = maxHp;
                ATTInspector = attackMax;
                InitHpBarSize();
            }

            // After the branches above, a non-player at full HP hides its bar; otherwise the bar
            // shows at curHp / maxHp.
            if (curHp >= maxHp)
            {
                if (!player)
                {
                    HpTurnoff.gameObject.SetActive(false);
                }
            }
            else
            {
                HpTurnoff.gameObject.SetActive(true);
                hpBar.rectTransform.localScale = new Vector3((float)curHp / (float)maxHp, 1, 1);
            }
        }
        else
        {
            // Enemies are named "Monster" unless a boss flag renames them below.
            unitname = "Monster";

            level = 1;
            int stageGrade = 0;
            int stageId = 0;
            // 경사면 보스와 차등을 둔다.

            if (BossLevelManager.instance.stageGrade != 0)
            {
                stageGrade = BossLevelManager.instance.stageGrade;
                stageId = BossLevelManager.instance.curStageId;
            }
            else
            {
                stageGrade = StageManager.instance.stageGrade;
                stageId = StageManager.instance.curStageId;
            }

            // Here maxHp comes to 30 × grade³ × id. Grade 2, stage 3 gives 720 HP, attackMin 24,
            // attackMax 48.
            maxHp = 15 * stageGrade * stageGrade * (stageGrade * 2 ) * stageId;
            attackMin = stageGrade * stageGrade * stageGrade * stageId;
            attackMax = 2 * stageGrade * stageGrade * stageGrade * stageId;

            // Only the first set flag applies. An M_Boss at grade 2, stage 3 gets 2880 HP and
            // attacks 48–96.
            if (M_Boss)
            {
                unitname = "M_Boss";
                maxHp = maxHp * 4;
                attackMin = attackMin * 2;
                attackMax = attackMax * 2;
            }

            else if (Stage_Boss)
            {
                unitname = "Stage_Boss";
                maxHp = maxHp * 16;
                attackMin = attackMin * 3;
                attackMax = attackMax * 4;
            }

            else  if (Level_Boss)
            {
                unitname = "Level_Boss";
                maxHp = maxHp * 20;
                attackMin = attackMin * 8;
                attackMax = attackMax * 12;
            }
            else
            {

            // Only plain monsters have their scale reset; bosses keep theirs.
            gameObject.transform.localScale = Vector3.one;
            }

            HpTurnoff.gameObject.SetActive(true);
            curHp = maxHp;
            defense = 1;


            exp = 10;
            // Unlike the disposable branch, there is no floor: under 100 HP gives 0 regeneration.
            HPRe = maxHp / 100; // 100분의 1 회복.


            HPInspector = maxHp;
            HPInspector = maxHp;
            isDead = false;
            // Enemy bars are red, allies' are cyan.
            hpBar.color = new Color32(200, 31, 61, 255);
            HPInspector = maxHp;
            ATTInspector = attackMax;
            InitHpBarSize();
        }

    }

    /// <summary>
    /// Returns attackMax on every call; it draws no random value.
    /// </summary>
    public int GetRandomAttack()
    {
        int randomAttackPower = attackMax;
        return randomAttackPower;
    }

    public void SetEnemyAttack(int enemyAttackPower)
    {
        if (player)
        {
            Debug.Log("player_Damage" + enemyAttackPower);
        }
        // No clamp here; UpdateAfterReceiveAttack floors the result at 0.
        curHp -= enemyAttackPower;
        UpdateAfterReceiveAttack();
    }

    public void PlusLevelUpdate()
    {

        // unitNum is 1-based, which matches the numbered list above. InitParams calls this once
        // at the end of a member's stats, because it adds onto the current values.
        plusLevel = CollectionManager.instance.List[unitNum - 1].plusLevel;
        // plusLevel 3 adds 2000 HP. A plusLevel of 1 adds nothing.
        maxHp = maxHp + ( (plusLevel-1) * 1000);

        attackMin = attackMin + ((plusLevel - 1) * 500);
        // attackMax is built from the already raised attackMin. attackMin 50 at plusLevel 3
        // becomes 1050, and attackMax becomes 2050.
        attackMax = attackMin + ((plusLevel - 1) * 500);

        HPInspector = maxHp;
        ATTInspector = attackMax;
    }


    /// <summary>
    /// Resets the bar color and full scale without going through UpdateAfterReceiveAttack.
    /// </summary>
    public void HPFullRecovery()
    {
        hpBar.color = new Color32(0, 0xff, 0xd5, 255);
        curHp = maxHp;
        InitHpBarSize();
    }
    public void StartParams()
    {
        if (!enemy)
        {
            StartCoroutine(SetPlayerRecovery());
        }
    }

    /// <summary>
    /// Draws the bar full and hides it for allied non-player units.
    /// </summary>
    void InitHpBarSize()
    {
        hpBar.rectTransform.localScale = new Vector3(1, 1, 1);

        if (!enemy)
        {
            if(!player)
            HpTurnoff.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds HP capped at maxHp. The maxHp check avoids dividing by zero when scaling the bar.
    /// </summary>
    public void HPUp(int AddHp)
    {
        curHp = curHp + AddHp;

        if (maxHp < curHp)
        {
            curHp = maxHp;
        }
        if (curHp >= maxHp)
        {
            if (!enemy)
            {
                if (!player)
                HpTurnoff.gameObject.SetActive(false);
            }
        }

        if (maxHp != 0)
            hpBar.rectTransform.localScale = new Vector3((float)curHp / (float)maxHp, 1, 1);
    }


    /// <summary>
    /// A zero maxMp is treated as 1, so the bar width becomes curMp itself.
    /// </summary>
    public void MPUp(float curMp, float maxMp)
    {
        if (maxMp == 0)
        {
            maxMp = 1;
        }
        mpBar.rectTransform.localScale = new Vector3(curMp / maxMp, 1, 1);
    }
    /// <summary>
    /// The death check comes first so curHp is held at 0 before the bar is scaled.
    /// </summary>
    protected void UpdateAfterReceiveAttack()
    {
        if (curHp <= 0)
        {
            curHp = 0;
            isDead = true;
            // Fires on every hit that leaves curHp at 0, including hits after death. PlayerFSM
            // guards with its own dead flag.
            deadEvent.Invoke();
        }

        HPInspector = curHp;



        // Enemy bars are never hidden here; only the allied non-player bar is toggled.
        if (curHp >= maxHp)
        {
            if (!enemy)
            {
                if (!player)
                HpTurnoff.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!enemy)
                HpTurnoff.gameObject.SetActive(true);
            hpBar.rectTransform.localScale = new Vector3((float)curHp / (float)maxHp, 1, 1);
        }
    }

    /// <summary>
    /// Every 5 s adds HPRe × StageManager.instance.hpHomeRe, caps at maxHp, rescales the bar, shows
    /// a heal number for non-enemies and restarts itself.
    /// </summary>
    IEnumerator SetPlayerRecovery()
    {
        yield return new WaitForSeconds(5.0f);

        // The player rereads HPReReceive on every tick, so changes to it take effect on the next
        // heal.
        if (player)
        {
            HPRe = HPReReceive;
        }
        // HPRe 3 with hpHomeRe 2 heals 6, and the popup below reads "6".
        curHp = curHp + HPRe * StageManager.instance.hpHomeRe;


        if (maxHp < curHp)
        {
            curHp = maxHp;
        }
        if (curHp >= maxHp)
        {
            if (!enemy)
            {
                if (!player)
                HpTurnoff.gameObject.SetActive(false);
            }
        }

        if (maxHp != 0)
            hpBar.rectTransform.localScale = new Vector3((float)curHp / (float)maxHp, 1, 1);

        if (!enemy)
        {
            GameObject obj = UnitManager.instance.demageHeal.GetPooledObject();
            obj.transform.SetParent(transform);
            obj.SetActive(true);
            obj.GetComponentInChildren<Text>().text = string.Empty + Mathf.Round(HPRe * StageManager.instance.hpHomeRe);
            // The heal number is parented to the unit, placed 1 unit above it and scaled to 0.3.
            obj.transform.position = new Vector2(transform.position.x, transform.position.y + 1.0f);
            obj.transform.localScale = Vector3.one * 0.3f;
        }


        StartCoroutine(SetPlayerRecovery());
    }

    /// <summary>
    /// Routes through UpdateAfterReceiveAttack so the bar and HpTurnoff are updated as after a hit.
    /// </summary>
    public void SetPlayerFullRecovery()
    {
        curHp = maxHp;
        UpdateAfterReceiveAttack();
    }

    /// <summary>
    /// The parameter shares the property's name, so this.money is needed to reach the property.
    /// </summary>
    public void AddMoney(int money)
    {
        this.money = this.money + money;
    }
}
