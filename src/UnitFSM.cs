/*
 * Drives one battlefield unit, friendly or hostile, as a small state machine. FixedUpdate runs the
 * handler for currentState on every physics step. Meanwhile, self-restarting coroutines rescan for
 * targets, reroll positions, count down summon lifetimes and time revivals. Reseting sets the
 * side, tag, colours and component references and starts those coroutines. Targets live in Enemy
 * and curEnemyParams, which ReSearch, the state handlers and other units' scans all write. Damage
 * leaves through AttackCalculate into the target's PlayerParams, and death comes back through the
 * deadEvent listener CallDeadEvent, which handles rewards, respawns and stage progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Each instance reads its stats and health from a PlayerParams on the same object. It also expects
/// a SpriteRenderer, Animator, Rigidbody2D and CircleCollider2D there, since Reseting, PlayerDead
/// and DeadState fetch them with GetComponent.
/// </summary>
public class UnitFSM : MonoBehaviour
{
    /// <summary>
    /// Side flag. True makes the unit hostile, tagged Enemy and hunting objects tagged Unit; false
    /// makes it friendly and hunting objects tagged Enemy. The hostile death path clears it.
    /// </summary>
    public bool enemy;
    /// <summary>
    /// Set when the unit dies or expires. Scans skip candidates with this flag set, and
    /// AttackCalculate and opponents' AttackState stop acting on it.
    /// </summary>
    public bool dead;
    /// <summary>
    /// Marks a timed summon that counts down in DisposableTime and refunds its item when it ends;
    /// Reseting forces it off for hostile units.
    /// </summary>
    public bool disposable;

    public enum State
    {
        Idle,
        Move,
        Chase,
        Attack,
        Dead,
        NoState
    }


    /// <summary>
    /// Assigned here only through ChangeState, which keeps the animator speed and the attacking
    /// flag in step with it.
    /// </summary>
    public State currentState;


    public Transform player;
    public Transform Enemy;
    /// <summary>
    /// Ranges in world units: a target within chaseDistance is chased, and one within
    /// attackDistance is attacked. A friendly unit farther than partyDistance from its slot beside
    /// the player walks back, and beyond partyDistance + 3 it is teleported.
    /// </summary>
    public float chaseDistance = 1f;
    public float attackDistance = 1.4f;
    public float partyDistance = 3f;
    /// <summary>
    /// Base walking speed. Freeze drops it to 1 for three seconds, and every movement adds the
    /// integer-divided bonus fields on top.
    /// </summary>
    float moveSpeed = 2.5f;
    /// <summary>
    /// Steering target refreshed by TurnTo or TurnToPlayer just before each move.
    /// </summary>
    Vector3 PlayerRandomPos;
    PlayerParams playerParams;
    /// <summary>
    /// Stats of the current target. AttackCalculate deals damage only through this, so a target
    /// whose params were never stored shows a number but loses no health.
    /// </summary>
    public PlayerParams curEnemyParams;
    SpriteRenderer spr;
    public int spawnID { get; set; }
    /// <summary>
    /// Random offset of this unit's slot around the player, rerolled every 10 s by RePos and on
    /// each teleport. Hostile units reuse it as their wander direction during NoState.
    /// </summary>
    float RandomPosx;
    float RandomPosy;
    /// <summary>
    /// While true, ReSearch and AttackCalculate do nothing; ReSearchStartTime holds it for 3.3 s
    /// after each reset.
    /// </summary>
    public bool startWait = false;
    /// <summary>
    /// ReSearch only scans while this is false, which PlayerDead relies on to keep a downed unit
    /// from picking targets.
    /// </summary>
    public bool attacking;
    /// <summary>
    /// Default lifetime in seconds, overwritten from MainManager on every DisposableTime tick.
    /// </summary>
    public int maxdisposableTimeNum = 20;

    public GameObject disposableTimeBarTurnOff;
    public Image disposableTimeBar;
    public ParticleSystem hitEffect;
    public GameObject selectMark;
    public ObjectPooler attEffect;
    public string attEffectText;
    /// <summary>
    /// Index into EffectList.instance.effectList choosing the hit effect that friendly attacks
    /// spawn.
    /// </summary>
    public int effectListId;



    GameObject myRespawnObj;

    /// <summary>
    /// Home position stored by SetRespawnObj and restored by AddToWorldAgain.
    /// </summary>
    Vector3 originPos;
    private SpriteRenderer spriteRenderer;
    Animator ani;

    public Rigidbody2D rigidBody2D;

    /// <summary>
    /// Suffix appended to every animation state name. The hostile death path also parses it as the
    /// unit id, so hostile units need a numeric value here.
    /// </summary>
    public string UnitAniName;
    /// <summary>
    /// A skill-summoned unit refunds no inventory item when it expires or dies; the flag is cleared
    /// afterwards.
    /// </summary>
    public bool skillUnit;

    Inventory inv;
    UpgradeManager UpManager;
    GameObject DeadEffect;
    public GameObject godTier;
    public GameObject newbossLogo;

    private void Start()
    {
        Reseting();
        // A private copy of the pooled death-effect prefab is made once, since Start runs once per
        // object. It is kept as a hidden child that CallDeadEvent and PlayerDead show and hide.
        DeadEffect = Instantiate(EffectList.instance.deadEffect.GetComponent<ObjectPooler>().pooledObject);
        DeadEffect.transform.SetParent(transform);
        DeadEffect.SetActive(false);
    }

    /// <summary>
    /// Restores the starting condition in order: zeroes the speed bonuses, finds the player,
    /// rewires the death listener, starts the search coroutines, restores colour and stats, applies
    /// side-specific setup and enters Idle. Hostile boss flags must already be on PlayerParams,
    /// because the hostile branch reads them to show the boss logo.
    /// </summary>
    public void Reseting()
    {

        movePlusSpeed = 0;
        attackAniSpeed = 0;
        moveAniSpeed = 0;
        attackSkillAniSpeed = 0;
        moveSkillAniSpeed = 0;
        moveSkillPlusSpeed = 0;
        if (godTier != null)
            godTier.SetActive(false);
        ReSearchDistance = 0.5f;
        maxdisposableTimeNum = 20;
        player = GameObject.FindWithTag("Player").transform;
        curEnemyParams = null;
        spr = this.gameObject.GetComponent<SpriteRenderer>();
        playerParams = GetComponent<PlayerParams>();
        // Removing before adding keeps CallDeadEvent registered once, however many times Reseting
        // runs on the same object.
        playerParams.deadEvent.RemoveListener(CallDeadEvent);
        playerParams.deadEvent.AddListener(CallDeadEvent);
        spriteRenderer = GetComponent<SpriteRenderer>();
        HideSelection();
        rigidBody2D = this.gameObject.GetComponent<Rigidbody2D>();
        ani = GetComponent<Animator>();
        dead = false;
        Enemy = null;
        // ReSearchStartTime raises startWait, so the first ReSearch pass 0.5 s later finds nothing
        // to do.
        StartCoroutine(ReSearchStartTime());
        startWait = true;
        StartCoroutine(ReSearch());
        ani = GetComponent<Animator>();
        disposableTimeBarTurnOff.SetActive(false);
        spr = this.gameObject.GetComponent<SpriteRenderer>();
        spr.color = new Color32(255, 255, 255, 255);
        // Stats are reset before the friendly branch clears the hostile and boss flags on
        // PlayerParams.
        playerParams.StartParams();
        if (!enemy)
        {
            this.GetComponent<PlayerParams>().enemy = false;
            this.GetComponent<PlayerParams>().M_Boss = false;
            this.GetComponent<PlayerParams>().Stage_Boss = false;
            this.GetComponent<PlayerParams>().Level_Boss = false;

            if (newbossLogo != null)
                newbossLogo.SetActive(false);
            // Initial slot offset, anywhere in [-2.5, 2.5] on each axis around the player.
            RandomPosx = Random.Range(-2.5f, 2.5f);
            RandomPosy = Random.Range(-2.5f, 2.5f);
            StartCoroutine(RePos());
            if (disposable)
            {
                inv = GameObject.Find("Inventory").GetComponent<Inventory>();
                UpManager = GameObject.Find("UpgradeManager").GetComponent<UpgradeManager>();

                disposableTimeBarTurnOff.SetActive(true);
                // A grey, semi-transparent tint and a full timer bar mark a timed summon.
                spr.color = new Color32(152, 152, 152, 200);
                disposableTimeBar.rectTransform.localScale = new Vector3(1f, 1f, 1f);
                curdisposableTimeNum = 0;
                StartCoroutine(DisposableTime());
                this.gameObject.tag = "Unit";
                this.gameObject.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                this.gameObject.tag = "Unit";
                LevelManager.instance.SetLevelContents();
                // The retag means hostile scans, which look only for the Unit tag, never pick a
                // bubbleEffect unit as a target.
                if (bubbleEffect)
                    this.gameObject.tag = "bubbleEffect";
                this.gameObject.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        if (enemy)
        {

            if (newbossLogo != null)
                newbossLogo.SetActive(false);

            if (this.GetComponent<PlayerParams>().Stage_Boss)
                if (newbossLogo != null)
                    newbossLogo.SetActive(true);
            if (this.GetComponent<PlayerParams>().Level_Boss)
                if (newbossLogo != null)
                    newbossLogo.SetActive(true);

            this.gameObject.tag = "Enemy";
            // Hostile units are never timed summons, whatever value the field held.
            disposable = false;
            StartCoroutine(EnemyRePos());

        }

        // Every reset ends in Idle. If currentState already holds Idle, ChangeState returns early
        // and the animator speed is left as it was.
        ani.Play("UIdleAni" + UnitAniName);
        ChangeState(State.Idle);

    }
    /// <summary>
    /// Pause before each ReSearch pass. Hostile units adapt it to the player's distance; friendly
    /// units keep 0.5 s.
    /// </summary>
    float ReSearchDistance = 0.5f;
    /// <summary>
    /// Last distance from a hostile unit to the player, recorded by ReSearch; it is not used for
    /// timing.
    /// </summary>
    public float curReSearchDistance = 0.5f;
    /// <summary>
    /// Holds startWait for 3.3 s. After 0.3 s, a friendly non-stage-boss hides the boss logo; three
    /// seconds later, scanning and damage are allowed.
    /// </summary>
    IEnumerator ReSearchStartTime()
    {
        startWait = true;
        yield return new WaitForSeconds(0.3f);
        if (!this.GetComponent<PlayerParams>().Stage_Boss && !enemy)
            if(newbossLogo != null)
                newbossLogo.SetActive(false);

        yield return new WaitForSeconds(3f);
        startWait = false;
    }

    /// <summary>
    /// 시간이 지나면 사라지는 유닛
    /// </summary>

    public int curdisposableTimeNum;
    /// <summary>
    /// Ticks once a second by restarting itself. Each tick rereads the lifetime from MainManager
    /// and scales the bar to elapsed/lifetime; with a lifetime of 20, the fifth tick gives 0.25. At
    /// the end it frees a summon slot, refunds the item unless skillUnit is set, plays the summon
    /// effect and deactivates.
    /// </summary>
    IEnumerator DisposableTime()
    {
        maxdisposableTimeNum = MainManager.instance.soulSummonTimeReceive;




        yield return new WaitForSeconds(1f);
        curdisposableTimeNum++;
        disposableTimeBar.rectTransform.localScale = new Vector3((float)curdisposableTimeNum / (float)maxdisposableTimeNum, 1f, 1f);
        if (curdisposableTimeNum >= maxdisposableTimeNum)
        {
            MainManager.instance.soulSummonSlots -= 1;
            if (!skillUnit)
                inv.AddItem(playerParams.unitNum, true, false, 0, 0);
            skillUnit = false;
            GameObject summon = EffectList.instance.summonEffect.GetPooledObject();
            summon.SetActive(true);
            summon.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 200);
            summon.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            summon.transform.localScale = new Vector3(1, 1, 1);
            playerParams.isDead = true;
            curEnemyParams = null;
            // dead tells whoever attacks it to stop; Reseting clears it when the pooled object is
            // used again. Its own target is told, as on dying.
            dead = true;
            if (Enemy != null)
                Enemy.gameObject.SendMessage("CurrentEnemyDead");
            Enemy = null;

            // startWait blocks further scanning and damage until the next reset.
            startWait = true;
            // Deactivation also stops this chain and every other coroutine running on the
            // component.
            this.gameObject.SetActive(false);


        }
        else
        {
            // Each tick starts a fresh coroutine instead of looping, so the chain ends only
            // through the deactivation above.
            StartCoroutine(DisposableTime());
        }
    }

    /// <summary>
    /// Slows and tints the unit for three seconds; ignored once the unit is dead.
    /// </summary>
    public void Freeze()
    {
        if (!dead)
        {
            StartCoroutine(FreezeActing());
        }
    }
    IEnumerator FreezeActing()
    {
        spr.color = new Color32(51, 204, 255, 186);
        moveSpeed = 1f;
        yield return new WaitForSeconds(3f);
        // Restores the fixed base speed of 2.5, not a saved value.
        moveSpeed = 2.5f;
        spr.color = Color.white;
    }



    /// <summary>
    /// AttStart and AttEnd bracket one attack swing through AttackEnd. AttackState leaves Attack
    /// only while AttackEnd is true, so losing the target or distance alone does not end the state
    /// mid-swing.
    /// </summary>
    public void AttStart()
    {

        AttackEnd = false;
    }

    public void AttEnd()
    {
        AttackEnd = true;
    }

    /// <summary>
    /// Returns the unit to the position recorded by SetRespawnObj and re-enables its BoxCollider.
    /// </summary>
    public void AddToWorldAgain()
    {
        transform.position = originPos;
        GetComponent<BoxCollider>().enabled = true;

    }

    public void HideSelection()
    {
    }

    public void ShowSelection()
    {

    }

    /// <summary>
    /// Records the spawner object, its id and the home position later used by AddToWorldAgain.
    /// </summary>
    public void SetRespawnObj(GameObject respawnObj, int spawnID, Vector3 originPos)
    {
        myRespawnObj = respawnObj;
        this.spawnID = spawnID;
        this.originPos = originPos;

    }

    /// <summary>
    /// Applies one hit, but only when alive, past the start wait, holding a target and in attack
    /// mode. A damage label comes from the side's pool and sits 1 unit above the target. Health
    /// changes only through curEnemyParams.SetEnemyAttack.
    /// </summary>
    public void AttackCalculate()
    {
        if (!dead && !startWait)
        {

            if (Enemy != null)
            {
                if (attacking)
                {
                    if (enemy)
                    {
                        GameObject dmgTags = UnitManager.instance.demageEnemy.GetPooledObject();
                        dmgTags.SetActive(true);
                        dmgTags.GetComponentInChildren<Text>().text = "" + Mathf.Round(playerParams.GetRandomAttack());
                        dmgTags.transform.position = new Vector3(Enemy.position.x, Enemy.position.y + 1f, Enemy.position.z);
                        if (curEnemyParams != null)
                        {
                            if (curEnemyParams.player)
                                Debug.Log("player0000_Damage" + playerParams.GetRandomAttack());
                            curEnemyParams.SetEnemyAttack(playerParams.GetRandomAttack());
                            SoundManager.instance.PlayerHit();
                        }




                    }
                    else
                    if (!enemy)
                    {
                        GameObject dmgTags = UnitManager.instance.demagePlayer.GetPooledObject();
                        dmgTags.SetActive(true);
                        dmgTags.GetComponentInChildren<Text>().text = "" + Mathf.Round(playerParams.GetRandomAttack());
                        dmgTags.transform.position = new Vector3(Enemy.position.x, Enemy.position.y + 1f, Enemy.position.z);
                        // bubbleEffect units skip the per-unit hit effect chosen by effectListId.
                        if (!bubbleEffect)
                        {
                            GameObject temp = EffectList.instance.effectList[effectListId].GetPooledObject();
                            temp.SetActive(true);
                            // Only effects that have a SpriteRenderer get their colour reset to
                            // opaque white.
                            if (temp.GetComponent<SpriteRenderer>() != null)
                                temp.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                            temp.transform.position = new Vector3(Enemy.position.x, Enemy.position.y + 0.5f, Enemy.position.z);
                            temp.transform.localScale = new Vector3(1, 1, 1);
                        }



                        if (curEnemyParams != null)
                        {
                            curEnemyParams.SetEnemyAttack(playerParams.GetRandomAttack());
                            SoundManager.instance.PlayerHit();
                        }


                    }


                }
            }

        }
    }

    /// <summary>
    /// Plays this unit's attack animation.
    /// </summary>
    void BubbleDeadAni()
    {
        ani.Play("UAttAni" + UnitAniName);

    }

    /// <summary>
    /// Marks the unit dead and deactivates it, bypassing the rewards and revival in CallDeadEvent.
    /// </summary>
    void BubbleDead()
    {
        dead = true;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Listener on PlayerParams.deadEvent with three cases chosen by flags. A timed summon expires
    /// as in DisposableTime. A hostile unit pays out, advances spawning or stage progress and
    /// deactivates. A permanent friendly unit is knocked out for 20 s by PlayerDead. The dead flag
    /// makes a repeated event for the same life do nothing beyond clearing the target.
    /// </summary>
    void CallDeadEvent()
    {


        playerParams.isDead = true;
        curEnemyParams = null;
        // Animator calls are skipped while the object is inactive.
        if (this.gameObject.activeInHierarchy)
            ani.Play("UIdleAni" + UnitAniName);
        if (!dead)
        {


            if (disposable)
            {
                dead = true;
                // The target is only told when this object is still active, since SendMessage is
                // not reliable on inactive objects.
                if (Enemy != null)
                    if (this.gameObject.activeInHierarchy)
                        Enemy.gameObject.SendMessage("CurrentEnemyDead");
                MainManager.instance.soulSummonSlots -= 1;
                if (!skillUnit)
                    inv.AddItem(playerParams.unitNum, true, false, 0, 0);
                skillUnit = false;
                GameObject summon = EffectList.instance.summonEffect.GetPooledObject();
                summon.SetActive(true);
                summon.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 200);
                summon.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
                summon.transform.localScale = new Vector3(1, 1, 1);
                this.gameObject.SetActive(false);
            }
            else
            if (enemy)
            {
                if (!dead)
                {
                    dead = true;
                    if (Enemy != null)
                        if (this.gameObject.activeInHierarchy)
                            Enemy.gameObject.SendMessage("CurrentEnemyDead");
                    // RanPer runs from 0 to 99, so rolls of 51 to 99 (49 in 100) pay gold and the
                    // rest fall to the grave branches.
                    int RanPer = Random.Range(0, 100);
                    if (RanPer > 50)
                    {
                        // Gold scales with progress: stage 7 in grade 2 gives 7 + 2 × 10 = 27.
                        // During a boss-level run, BossLevelManager's values apply, so stage 7 at
                        // grade 2 gives 7 + 50 = 57.
                        int Golds = (StageManager.instance.curStageId + (StageManager.instance.curstageGrade * 10));
                        if (BossLevelManager.instance.levelUpLock)
                            Golds = (BossLevelManager.instance.curStageId + (BossLevelManager.instance.stageGrade * 25));
                        GameObject PTAG = CostManager.instance.plusGolds.GetPooledObject();
                        PTAG.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 2f, this.transform.position.z);
                        PTAG.GetComponentInChildren<Text>().text = "+" + Mathf.Round(Golds);
                        PTAG.SetActive(true);
                        CostManager.instance.AddToGold(Golds);
                    }
                    else
                    if (this.GetComponent<PlayerParams>().Level_Boss)
                    {
                        if (RanPer > 70)
                            UnitManager.instance.GraveGenerate(new Vector3(this.transform.position.x, this.transform.position.y, 0), playerParams.unitNum);
                    }
                    else
                    {
                        UnitManager.instance.GraveGenerate(new Vector3(this.transform.position.x, this.transform.position.y, 0), playerParams.unitNum);
                    }

                    // Clearing both side flags means the next Reseting treats this object as
                    // friendly unless enemy is set again first.
                    this.GetComponent<PlayerParams>().enemy = false;
                    enemy = false;

                    // Convert.ToInt32 throws a FormatException on non-numeric text. The mission
                    // and grade indices are passed zero-based, hence the two subtractions.
                    int unitId = System.Convert.ToInt32(UnitAniName);
                    TutorialManager.instance.MissonCheck(unitId - 1, StageManager.instance.curstageGrade - 1);

                    // One follow-up runs. An M_Boss calls BossSpon with its id; a Stage_Boss
                    // unlocks and advances stages; a Level_Boss opens the reward screen; any other
                    // hostile unit calls MonsterSpon for one monster of the same id.
                    if (this.GetComponent<PlayerParams>().M_Boss)
                    {
                        MonsterManager.instance.BossSpon(unitId);
                    }
                    else
                    if (this.GetComponent<PlayerParams>().Stage_Boss)
                    {

                        if (newbossLogo != null)
                            newbossLogo.SetActive(false);
                        QuestManager.instance.StageCount();

                        // At stage 30, StageLockOn gets grade curstageGrade + 1 and stage 0.
                        // Otherwise, at stage 12 for instance, it gets curStageId + 2 = 14 in
                        // stageGrade.
                        if (StageManager.instance.curStageId == 30)
                        {
                            StageManager.instance.StageLockOn((StageManager.instance.curstageGrade+1),0);
                            StageManager.instance.AutoNextGrade();
                        }
                        else
                        {
                            StageManager.instance.StageLockOn(StageManager.instance.stageGrade, (StageManager.instance.curStageId + 2));
                            StageManager.instance.AutoNextStage();
                        }
                       
                        MonsterManager.instance.stageBossSummoning = false;
                        StageManager.instance.secondBossSummon = true;
                        StageManager.instance.LoadbossButtonButtonsTimeStart();
                        this.GetComponent<PlayerParams>().Stage_Boss = false;
                    }
                    else
                    if (this.GetComponent<PlayerParams>().Level_Boss)
                    {
                        BossLevelManager.instance.BossLevelRewardScreen.SetActive(true);
                        // Reward text is bossLevel × 10, so level 4 shows 40.
                        BossLevelManager.instance.bossLevelRewardRewardText.text = (BossLevelManager.instance.bossLevel * 10).ToString();
                        BossLevelManager.instance.GohomeLate();

                    }
                    else
                    {
                        MonsterManager.instance.MonsterSpon(unitId, 1);
                    }

                    GameObject summon = EffectList.instance.summonEffect.GetPooledObject();
                    summon.SetActive(true);
                    summon.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 200);
                    summon.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
                    summon.transform.localScale = new Vector3(1, 1, 1);
                    this.transform.localScale = new Vector3(1, 1, 1);
                    curEnemyParams = null;
                    QuestManager.instance.EnemyDeadCount();
                    this.gameObject.SetActive(false);
                }


            }
            else
            if (!enemy && !disposable)
            {

                if (Enemy != null && Enemy != dead)
                    if (this.gameObject.activeInHierarchy)
                        Enemy.gameObject.GetComponent<UnitFSM>().CurrentEnemyDead();
                // A permanent friendly unit is not deactivated. Its private death effect appears
                // at its position and PlayerDead later revives it.
                dead = true;


                DeadEffect.SetActive(true);
                DeadEffect.transform.SetParent(this.transform);
                DeadEffect.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                DeadEffect.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                DeadEffect.transform.localScale = new Vector3(1, 1, 1);

                StartCoroutine(PlayerDead());
            }
        }

        // Runs in every case, so even a repeated death event drops the stored target stats.
        curEnemyParams = null;

    }

    /// <summary>
    /// Knockout and revival. A red tint and the Dead state (DeadState keeps the CircleCollider2D
    /// off), then after 20 s the collider returns and the unit idles at full health. attacking is
    /// set after ChangeState(Dead) because ChangeState clears it, and keeping it true stops
    /// ReSearch from assigning targets while down.
    /// </summary>
    IEnumerator PlayerDead()
    {
        ani.Play("UIdleAni" + UnitAniName);
        ChangeState(State.Dead);
        dead = true;
        spr.color = new Color32(200, 31, 61, 255);
        attacking = true;
        yield return new WaitForSeconds(20f);
        GetComponent<CircleCollider2D>().enabled = true;
        ani.Play("UIdleAni" + UnitAniName);
        ChangeState(State.Idle);
        dead = false;
        attacking = false;
        spr.color = Color.white;
        DeadEffect.SetActive(false);
        playerParams.SetPlayerFullRecovery();
    }

    /// <summary>
    /// Reached from a target's death paths, by SendMessage or by a direct call, so this unit stops
    /// pursuing it.
    /// </summary>
    public void CurrentEnemyDead()
    {
        Enemy = null;
    }

    /// <summary>
    /// Rerolls the slot offset every 10 s while the object stays active, using the same
    /// self-restarting pattern as DisposableTime.
    /// </summary>
    IEnumerator RePos()
    {

        yield return new WaitForSeconds(10f);
        RandomPosx = Random.Range(-2.5f, 2.5f);
        RandomPosy = Random.Range(-2.5f, 2.5f);
        StartCoroutine(RePos());
    }

    /// <summary>
    /// Candidates for one ReSearch pass, filled by the scan and emptied once the next pass is
    /// scheduled.
    /// </summary>
    public List<GameObject> Enemys = new List<GameObject>();

    /// <summary>
    /// Target scan, skipped while attacking or during startWait. Live objects with the opposing tag
    /// are walked in order. Each one no farther than the best so far becomes Enemy and at once goes
    /// through the range checks, so one pass can change state several times and ties go to the
    /// later object. The full period is ReSearchDistance + 0.5 s.
    /// </summary>
    IEnumerator ReSearch()
    {
        yield return new WaitForSeconds(ReSearchDistance);

        if (!attacking)
            if (!startWait)
            {
                player = GameObject.FindWithTag("Player").transform;
                GameObject[] Utags;
                // Hostile units look for Unit and friendly ones for Enemy. The player is never in
                // this list and is handled separately below.
                Utags = GameObject.FindGameObjectsWithTag(enemy ? "Unit" : "Enemy");
                for (int i = 0; i < Utags.Length; i++)
                {
                    if (!Utags[i].GetComponent<UnitFSM>().dead)
                    {
                        Enemys.Add(Utags[i]);
                    }
                }
                float closeDist = 10000f;
                for (int i = 0; i < Enemys.Count; i++)
                {
                    float distanceValue = Vector3.Distance(transform.position, Enemys[i].transform.position);
                    float absCloseDist = Mathf.Abs(closeDist);
                    float absDist = Mathf.Abs(distanceValue);

                    // Min equal to absDist means the candidate is no farther than the best so far.
                    // Distances are never negative, so the Abs calls do not change the comparison.
                    if (Mathf.Min(absCloseDist, absDist) == absDist)
                    {
                        closeDist = distanceValue;
                        Enemy = Enemys[i].transform;
                        float distanceValue2 = Vector3.Distance(this.transform.position, Enemy.transform.position);
                        if (enemy)
                        {
                            float distanceValuePlayer = Vector3.Distance(this.transform.position, player.transform.position);
                            curReSearchDistance = distanceValuePlayer;
                            // The scan rate falls with distance from the player: 6 gives 0.5 s, 10
                            // gives 1.5 s and 20 gives 3 s, the last check overriding the second.
                            if (distanceValuePlayer <= 8f)
                                ReSearchDistance = 0.5f;
                            if (distanceValuePlayer > 8f)
                                ReSearchDistance = 1.5f;
                            if (distanceValuePlayer > 15f)
                                ReSearchDistance = 3f;


                            // A player within chaseDistance replaces the unit target, and the
                            // player's PlayerParams becomes the damage receiver.
                            if (distanceValuePlayer <= chaseDistance)
                            {
                                player = player.transform;
                                curEnemyParams = player.gameObject.GetComponent<PlayerParams>();
                                if (distanceValuePlayer <= chaseDistance)
                                {

                                    Enemy = player;
                                    attacking = false;

                                    ani.Play("UWalkAni" + UnitAniName);
                                    ChangeState(State.Chase);
                                }
                            }
                            // Uses the distance to the candidate measured before any switch to the
                            // player, but reads PlayerParams from whatever Enemy now holds.
                            if (distanceValue2 <= chaseDistance)
                            {
                                curEnemyParams = Enemy.gameObject.GetComponent<PlayerParams>();
                                attacking = false;
                                ani.Play("UWalkAni" + UnitAniName);
                                ChangeState(State.Chase);
                            }
                        }
                        else
                        {
                            // In attack range the pairing is made mutual: the opponent's UnitFSM
                            // gets this unit as its target and damage receiver, so both sides
                            // swing at each other.
                            if (distanceValue2 <= attackDistance)
                            {
                                Enemy.gameObject.GetComponent<UnitFSM>().curEnemyParams = this.gameObject.GetComponent<PlayerParams>();
                                Enemy.gameObject.GetComponent<UnitFSM>().Enemy = this.gameObject.transform;
                                curEnemyParams = Enemy.gameObject.GetComponent<PlayerParams>();
                                attacking = true;
                                ani.Play("UAttAni" + UnitAniName);
                                ChangeState(State.Attack);
                            }
                            else
                            if (distanceValue2 <= chaseDistance)
                            {
                                curEnemyParams = Enemy.gameObject.GetComponent<PlayerParams>();
                                attacking = false;
                                ani.Play("UWalkAni" + UnitAniName);
                                ChangeState(State.Chase);
                            }
                            // This leash check comes last and wins: a friendly unit too far from
                            // its slot walks back even when an attack or chase was just chosen.
                            if (!enemy)
                            {

                                if (GetDistanceFromPlayer() > partyDistance)
                                {
                                    attacking = false;
                                    ani.Play("UWalkAni" + UnitAniName);
                                    ChangeState(State.Move);
                                }
                            }
                        }
                    }


                }

            }

        yield return new WaitForSeconds(0.5f);
        StartCoroutine(ReSearch());
        // Clearing after StartCoroutine still happens before the next pass reads the list, because
        // the new coroutine first waits ReSearchDistance.
        Enemys.Clear();
    }

    /// <summary>
    /// Called from FixedUpdate, so the handler for the current state runs once per physics step.
    /// </summary>
    void UpdateState()
    {
        switch (currentState)
        {
            case State.Idle:
                IdleState();
                break;
            case State.Move:
                MoveState();
                break;
            case State.Chase:
                ChaseState();
                break;
            case State.Attack:
                AttackState();
                break;
            case State.Dead:
                DeadState();
                break;
            case State.NoState:
                NoState();
                break;

        }
    }

    /// <summary>
    /// Returns at once when the state is unchanged, so animator speed is set only on transitions.
    /// Move and Attack add their bonus percentages: attackAniSpeed 20 and attackSkillAniSpeed 10
    /// give 1 + 0.2 + 0.1 = 1.3. Every other state plays at 1 and clears attacking.
    /// </summary>
    public void ChangeState(State newState)
    {
        if (currentState == newState)
            return;
        currentState = newState;
        if (currentState == State.Move)
        {
            attacking = false;
            ani.speed = 1f + (moveAniSpeed / 100f) + (moveSkillAniSpeed / 100f);
        }
        else
        if (currentState == State.Attack)
        {
            attacking = true;
            ani.speed = 1f + (attackAniSpeed / 100f) + (attackSkillAniSpeed / 100f);
        }
        else
        {
            attacking = false;
            ani.speed = 1f;
        }


    }
    /// <summary>
    /// Zeroed by Reseting. The AniSpeed fields are percentages for the animator speed; the
    /// PlusSpeed fields add to moveSpeed after integer division by 10 and 70.
    /// </summary>
    public int movePlusSpeed;
    public int attackAniSpeed;
    public int moveAniSpeed;
    public int attackSkillAniSpeed;
    public int moveSkillAniSpeed;
    public int moveSkillPlusSpeed;
    public int StageId;
    /// <summary>
    /// A bubbleEffect unit spawns no per-unit hit effect on attack, and a friendly one is tagged
    /// bubbleEffect instead of Unit.
    /// </summary>
    public bool bubbleEffect;
    /// <summary>
    /// Hostile wander cycle. After a random 20 to 59 s (integer Random.Range excludes 60), the unit
    /// enters NoState for 4 s with a new offset in [-1, 1], then returns to Idle and repeats.
    /// ChangeState is called whatever the current state, so a chase or attack gives way to the
    /// wander.
    /// </summary>
    IEnumerator EnemyRePos()
    {

        int RanSec = Random.Range(20, 60);

        yield return new WaitForSeconds(RanSec);
        attacking = false;
        ani.Play("UWalkAni" + UnitAniName);
        ChangeState(State.NoState);
        RandomPosx = Random.Range(-1f, 1f);
        RandomPosy = Random.Range(-1f, 1f);



        yield return new WaitForSeconds(4f);
        attacking = false;
        ani.Play("UIdleAni" + UnitAniName);
        ChangeState(State.Idle);
        StartCoroutine(EnemyRePos());
    }

    /// <summary>
    /// Steers toward a point offset from its own current position. That point moves with the unit,
    /// so it keeps heading along (RandomPosx, RandomPosy) for the whole wander.
    /// </summary>
    void NoState()
    {
        TurnTo();

        Vector3 pos = new Vector3(transform.position.x + RandomPosx, transform.position.y + RandomPosy);


        // Integer division: movePlusSpeed 25 adds 2 and moveSkillPlusSpeed 100 adds 1, turning the
        // base 2.5 into 5.5 units per second. Values below 10 and 70 add nothing.
        float tempSpeed = moveSpeed + (movePlusSpeed / 10) + (moveSkillPlusSpeed / 70);


        transform.position = Vector3.MoveTowards(transform.position, pos, tempSpeed * Time.deltaTime);



    }
    /// <summary>
    /// Friendly units head back when beyond partyDistance and take over the player's curEnemy.
    /// Clearing it on PlayerFSM means the first idle unit to run claims it. Hostile units start
    /// chasing a target within chaseDistance.
    /// </summary>
    void IdleState()
    {
        if (!enemy)
        {
            if (GetDistanceFromPlayer() > partyDistance)
            {
                attacking = false;
                ani.Play("UWalkAni" + UnitAniName);
                ChangeState(State.Move);
            }
            if (player.gameObject.GetComponent<PlayerFSM>().curEnemy != null)
            {
                Enemy = player.gameObject.GetComponent<PlayerFSM>().curEnemy;
                player.gameObject.GetComponent<PlayerFSM>().curEnemy = null;
            }
        }
        else
        {
            player = player.transform;
            if (GetDistanceFromEnemy() <= chaseDistance)
            {


                ani.Play("UWalkAni" + UnitAniName);
                ChangeState(State.Chase);
            }
        }

        if (attacking)
            attacking = false;
    }
    /// <summary>
    /// Friendly units walk toward their slot beside the player, stop within 1 unit of it and drop
    /// any target. Beyond partyDistance + 3 they are placed straight at a fresh slot. A hostile
    /// unit in Move goes directly to Chase.
    /// </summary>
    void MoveState()
    {


        if (!enemy)
        {
            if (GetDistanceFromPlayer() <= 1f)
            {
                attacking = false;
                ani.Play("UIdleAni" + UnitAniName);
                ChangeState(State.Idle);
                Enemy = null;
            }

            // Attacking without a target switches to Chase, where the missing target leads on to
            // Idle unless a leash check picks Move first.
            if (Enemy == null)
                if (attacking)
                {
                    attacking = false;
                    ani.Play("UWalkAni" + UnitAniName);
                    ChangeState(State.Chase);
                }




            // TurnToPlayer has to run first: it refreshes PlayerRandomPos, the point MoveTowards
            // steers to.
            TurnToPlayer();


            float tempSpeed = moveSpeed + (movePlusSpeed / 10) + (moveSkillPlusSpeed / 70);

            transform.position = Vector3.MoveTowards(transform.position, PlayerRandomPos, tempSpeed * Time.deltaTime);

            if (GetDistanceFromPlayer() > partyDistance + 3)
            {
                attacking = false;
                RandomPosx = Random.Range(-2.5f, 2.5f);
                RandomPosy = Random.Range(-2.5f, 2.5f);
                player = GameObject.FindWithTag("Player").transform;
                transform.position = new Vector3(player.transform.position.x + RandomPosx, player.transform.position.y + RandomPosy);

                Enemy = null;
            }
        }
        else
        {
            ani.Play("UWalkAni" + UnitAniName);
            ChangeState(State.Chase);
        }
    }



    /// <summary>
    /// Checks run in order, and later ChangeState calls override earlier ones in the same step. A
    /// friendly unit teleports beyond partyDistance + 3 and moves back beyond partyDistance. Any
    /// unit attacks below attackDistance and idles when the target is gone or beyond chaseDistance.
    /// Only with a target in range does it step toward it.
    /// </summary>
    void ChaseState()
    {

        if (!enemy)
            if (GetDistanceFromPlayer() > partyDistance + 3)
            {
                attacking = false;
                RandomPosx = Random.Range(-2.5f, 2.5f);
                RandomPosy = Random.Range(-2.5f, 2.5f);
                player = GameObject.FindWithTag("Player").transform;
                transform.position = new Vector3(player.transform.position.x + RandomPosx, player.transform.position.y + RandomPosy);

                Enemy = null;
            }
        if (!enemy)
            if (GetDistanceFromPlayer() > partyDistance)
            {
                attacking = false;
                ani.Play("UWalkAni" + UnitAniName);
                ChangeState(State.Move);
            }

        if (Enemy == null)
        {
            attacking = false;
            ani.Play("UIdleAni" + UnitAniName);
            ChangeState(State.Idle);
        }

        // With no target, GetDistanceFromEnemy returns 10, which is not below the default
        // attackDistance of 1.4, so this needs a real target.
        if (GetDistanceFromEnemy() < attackDistance)
        {
            TurnToDestination();
            attacking = true;
            ani.Play("UAttAni" + UnitAniName);
            ChangeState(State.Attack);
        }

        if (GetDistanceFromEnemy() > chaseDistance)
        {
            attacking = false;
            ani.Play("UIdleAni" + UnitAniName);
            ChangeState(State.Idle);
            Enemy = null;
        }
        else if (Enemy == null)
        {
            attacking = false;
            ani.Play("UIdleAni" + UnitAniName);
            ChangeState(State.Idle);

        }
        else
        {
            TurnToDestination();

            float tempSpeed = moveSpeed + (movePlusSpeed / 10) + (moveSkillPlusSpeed / 70);

            transform.position = Vector3.MoveTowards(transform.position, Enemy.position, tempSpeed * Time.deltaTime);
        }

    }
    /// <summary>
    /// Set by AttEnd and cleared by AttStart, so it is true between swings.
    /// </summary>
    bool AttackEnd = false;
    /// <summary>
    /// Faces the target and stays in Attack until AttackEnd is true and one exit holds: no target,
    /// target at or beyond attackDistance, or target marked dead on its PlayerFSM or UnitFSM. A
    /// friendly unit beyond partyDistance + 3 is teleported at once, mid-swing or not. Beyond
    /// partyDistance it idles once the swing ends.
    /// </summary>
    void AttackState()
    {
        TurnToDestination();


        if (Enemy == null)
            if (AttackEnd)
            {
                Enemy = null;
                attacking = false;
                ani.Play("UIdleAni" + UnitAniName);
                ChangeState(State.Idle);
            }

        if (Enemy != null)
        {
            if (GetDistanceFromEnemy() >= attackDistance)
                if (AttackEnd)
                {
                    attacking = false;
                    ani.Play("UIdleAni" + UnitAniName);
                    Enemy = null;
                    ChangeState(State.Idle);
                }

            if (Enemy != null)
            {
                // The player carries PlayerFSM rather than UnitFSM, so its dead flag is read from
                // there.
                if (Enemy.CompareTag("Player"))
                {
                    if (Enemy.gameObject.GetComponent<PlayerFSM>().dead)
                        if (AttackEnd)
                        {
                            attacking = false;
                            ani.Play("UIdleAni" + UnitAniName);
                            Enemy = null;
                            ChangeState(State.Idle);
                        }
                }
                else
                {
                    if (Enemy.gameObject.GetComponent<UnitFSM>().dead)
                        if (AttackEnd)
                        {
                            attacking = false;
                            ani.Play("UIdleAni" + UnitAniName);
                            Enemy = null;
                            ChangeState(State.Idle);
                        }

                }

            }


        }
        if (!enemy)
            if (GetDistanceFromPlayer() > partyDistance)
            {
                if (GetDistanceFromPlayer() > partyDistance + 3)
                {
                    attacking = false;
                    RandomPosx = Random.Range(-2.5f, 2.5f);
                    RandomPosy = Random.Range(-2.5f, 2.5f);
                    player = GameObject.FindWithTag("Player").transform;
                    transform.position = new Vector3(player.transform.position.x + RandomPosx, player.transform.position.y + RandomPosy);

                    Enemy = null;
                }
                if (AttackEnd)
                {
                    Enemy = null;
                    attacking = false;
                    ani.Play("UIdleAni" + UnitAniName);
                    ChangeState(State.Idle);
                }
            }

    }


    /// <summary>
    /// Runs every step while Dead, keeping the CircleCollider2D off until PlayerDead re-enables it
    /// just before switching to Idle.
    /// </summary>
    void DeadState()
    {
        GetComponent<CircleCollider2D>().enabled = false;
    }

    /// <summary>
    /// flipX is true when the target lies to the right or at the same x, false when it lies to the
    /// left.
    /// </summary>
    void TurnToDestination()
    {

        if (Enemy != null)
        {
            float dirX = Enemy.position.x - transform.position.x;
            if (dirX < 0)
            {
                spriteRenderer.flipX = false;
            }
            else
            {
                spriteRenderer.flipX = true;
            }
        }
    }

    /// <summary>
    /// Used while wandering. The steering point's x is the unit's own x plus RandomPosx, so facing
    /// follows the sign of RandomPosx alone; for example, -0.4 gives flipX false.
    /// </summary>
    public void TurnTo()
    {
        PlayerRandomPos = new Vector3(transform.position.x + RandomPosx, player.transform.position.y + RandomPosy);

        var PlayerRandomPosX = PlayerRandomPos.x - transform.position.x;

        if (PlayerRandomPosX < 0)
        {
            spriteRenderer.flipX = false;
        }
        else
        {
            spriteRenderer.flipX = true;
        }
    }
    /// <summary>
    /// Sets PlayerRandomPos to this unit's slot beside the player and faces toward it.
    /// </summary>
    public void TurnToPlayer()
    {
        PlayerRandomPos = new Vector3(player.transform.position.x + RandomPosx, player.transform.position.y + RandomPosy);

        var PlayerRandomPosX = PlayerRandomPos.x - transform.position.x;

        if (PlayerRandomPosX < 0)
        {
            spriteRenderer.flipX = false;
        }
        else
        {
            spriteRenderer.flipX = true;
        }
    }

    /// <summary>
    /// Distance to this unit's slot (the player's position plus the random offset), not to the
    /// player itself; the player is looked up by tag on every call.
    /// </summary>
    float GetDistanceFromPlayer()
    {
        player = GameObject.FindWithTag("Player").transform;
        Vector3 posrand = new Vector3(player.transform.position.x + RandomPosx, player.transform.position.y + RandomPosy);
        float dist = 10f;
        if (player != null)
        {
            dist = Vector3.Distance(transform.position, posrand);
            return dist;
        }
        return dist;
    }


    /// <summary>
    /// Returns 10 when there is no target, which counts as outside chase range at the default
    /// distances.
    /// </summary>
    float GetDistanceFromEnemy()
    {
        float dist = 10f;
        if (Enemy != null)
        {
            dist = Vector3.Distance(transform.position, Enemy.transform.position);
            return dist;
        }
        return dist;
    }

    /// <summary>
    /// Runs the state machine, then orders sprites by height. A y of 1.25 gives 12.5, truncated to
    /// 12, so sortingOrder is -12; units lower on screen get higher orders and draw in front.
    /// </summary>
    private void FixedUpdate()
    {
        UpdateState();
        float newSpot = transform.localPosition.y * 10f;
        spriteRenderer.sortingOrder = -(int)newSpot;
    }
}
