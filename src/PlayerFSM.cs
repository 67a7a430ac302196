/*
 * Runs the state machine for the player's necromancer sprite. FixedUpdate calls UpdateState each
 * physics tick, which hands off by currentState to the Idle, Move, Chase, Attack or Dead handler.
 * Meanwhile the ReSearch coroutine rescans objects tagged "Enemy" every 0.4 s and keeps the
 * nearest as Enemy. ChangeState is where move_ing and the Animator speed are set, and callers play
 * the matching clip just before calling it. Hits land through AttackCalculate, which deals this
 * unit's attackMax to the enemy's PlayerParams; AttEnd sets the AttackEnd flag that lets Attack
 * finish a swing before leaving. Death arrives through the PlayerParams deadEvent and runs a
 * two-second sequence that sends the game home.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerFSM : MonoBehaviour
{
    #region Public Variables
    #endregion

    #region Private Variables
    private CircleCollider2D mycoll;
    private PlayerParams myParams;
    /// <summary>
    /// Stats of the enemy being hit, fetched from Enemy in ChaseState and again in AttackCalculate.
    /// </summary>
    private PlayerParams curEnemyParams;
    private Animator ani;
    // 상태 Enum
    public enum State
    {
        Idle,
        Move,
        Chase,
        Attack,
        Dead,
        NoState, // 기타
    }
    #endregion

    public GameObject Effect;
    /// <summary>
    /// Optional object shown each Attack tick and hidden on death; null is allowed everywhere it is
    /// read.
    /// </summary>
    public GameObject effect;
    public GameObject attEffect;

    public GameObject DeadEffect;
    public bool isDragUnit;

    /// <summary>
    /// Guards ChangeToPlayerDead so repeated deadEvent calls start only one death sequence;
    /// PlayerDead clears it after sending the game home.
    /// </summary>
    public bool dead;
    public int UnitNum;


    SpriteRenderer spr;
    /// <summary>
    /// Destination for the Move state, set by MoveTo or by the autoPlay wander in ReSearch.
    /// </summary>
    public Vector3 curTargetPos;

    /// <summary>
    /// Nearest target chosen by ReSearch; chase, attack and facing logic all read it, and null
    /// means no target.
    /// </summary>
    public Transform Enemy;
    /// <summary>
    /// Set only once Enemy is inside chase or attack range, and cleared together with Enemy.
    /// </summary>
    public Transform curEnemy;

    /// <summary>
    /// Suffix appended to "PCIdleAni", "PCWalkAni" and "PCAttAni", so the Animator needs states
    /// with those full names.
    /// </summary>
    public string UnitAniName;

    public int effectListId;

    public float attackTimer;
    public int attackAniSpeed;
    public int moveAniSpeed;
    /// <summary>
    /// Divided by 10 as an integer in the move methods, so only whole tens add speed: 15 adds 1, 9
    /// adds nothing.
    /// </summary>
    public int movePlusSpeed;
    /// <summary>
    /// Lets ReSearch start chases and random wandering on its own.
    /// </summary>
    public bool autoPlay;
    /// <summary>
    /// One-shot request, read and cleared by the Move and Chase handlers, which then switch to
    /// Idle.
    /// </summary>
    public bool goIdle;
    /// <summary>
    /// False from AttStart until AttEnd; the Attack handler leaves Attack only once it is true.
    /// </summary>
    bool AttackEnd = false;
    /// <summary>
    /// Read by StepSpeed to decide whether to play a footstep.
    /// </summary>
    bool move_ing = false;
    /// <summary>
    /// While true, ReSearch skips its scan. ChaseState and PlayerDead set it; leaving Attack or
    /// running Idle clears it.
    /// </summary>
    public bool attacking = false;
    public State currentState = State.Idle;
    /// <summary>
    /// With these defaults the attack radius (1.4) is wider than the chase radius (1.0).
    /// </summary>
    public float chaseDistance= 1.0f;
    public float attackDistance = 1.4f;
    public float reChaseDistance = 3.0f;
    public float moveSpeed = 2.0f;
    /// <summary>
    /// Counts scans under autoPlay that found the nearest enemy out of chase range; the tenth picks
    /// a random destination.
    /// </summary>
    int targetChangeCount;
    /// <summary>
    /// Last movement speed, used by StepSpeed to space footsteps. It stays 0 until the first move
    /// step.
    /// </summary>
    float curStepSpeed;

    void Start()
    {
        //변수 초기화.
        mycoll = gameObject.GetComponent<CircleCollider2D>();
        myParams = GetComponent<PlayerParams>();
        //변수 초기화.
        myParams.InitParams();

        // spr and ani are cached before RandomTurnToDestination and ChangeState, which dereference
        // them.
        spr = gameObject.GetComponent<SpriteRenderer>();
        ani = GetComponent<Animator>();
        RandomTurnToDestination();


        // PlayerParams.UpdateAfterReceiveAttack invokes this when HP reaches 0.
        myParams.deadEvent.AddListener(ChangeToPlayerDead);
        //기동.
        StartCoroutine(ReSearch());

        //애니메이션 Idle
        ani.Play("PCIdleAni" + UnitAniName);
        // currentState starts as Idle, so this returns at once unless the Inspector set another
        // state.
        ChangeState(State.Idle);

        // Footstep loop; it runs for the object's lifetime and plays sound only while move_ing is
        // true.
        StartCoroutine(StepSpeed());
    }

    public void AttStart()
    {
        AttackEnd = false;
    }

    public void AttEnd()
    {

        AttackEnd = true;
    }


    /// <summary>
    /// Returns early on the same state, so ani.speed and move_ing keep their values. Move and Chase
    /// set move_ing; every other state clears it.
    /// </summary>
    public void ChangeState(State newState)
    {
        if (currentState == newState) return;
        currentState = newState;
        if (currentState == State.Move)
        {
            move_ing = true;
            // moveAniSpeed 5 gives 1 + 0.5 = 1.5.
            ani.speed = 1.0f + moveAniSpeed / 10f;
        }
        else if (currentState == State.Attack)
        {
            // attackAniSpeed 25 gives 1 + 25 / 50 = 1.5.
            ani.speed = 1.0f + attackAniSpeed / 50f;
            move_ing = false;
        }
        else if (currentState == State.Chase)
        {

            // Chase leaves ani.speed as the previous state set it.
            move_ing = true;
        }

        else
        {
            move_ing = false;
            ani.speed = 1.0f;
        }

    }

    public void ChangeToPlayerDead()
    {
        if (!dead)
        {
            ChangeState(State.Dead);
            dead = true;
            spr.color = new Color32(0x33, 0xCC, 0xFF, 186);
            if (effect != null)
            {
                effect.SetActive(false);
            }
            // The pooled effect is parented to this unit so it follows it, and DeadEffect keeps it
            // for PlayerDead to hide.
            GameObject obj = EffectList.instance.deadEffect.GetPooledObject();
            obj.transform.SetParent(transform);
            obj.SetActive(true);
            DeadEffect = obj;
            obj.GetComponent<SpriteRenderer>().color = new Color32(0xff, 0xff, 0xff, 255);
            obj.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            obj.transform.localScale = Vector3.one;

            // 여긴 자연사다.
            StartCoroutine(PlayerDead());
        }
    }

    IEnumerator PlayerDead()
    {
        GameObject deadEffect = DeadEffect;
        ani.Play("PCIdleAni" + UnitAniName);
        ChangeState(State.Dead);
        dead = true;
        spr.color = new Color32(200, 31, 61, 255);
        // Setting attacking stops ReSearch from choosing targets during the two-second death
        // pause.
        attacking = true;
        // necDead stays raised only for those two seconds.
        StageManager.instance.necDead = true;
        CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[6]);
        yield return new WaitForSeconds(2f);
        StageManager.instance.necDead = false;
        // Stage id 999 returns home through BossLevelManager; any other id uses
        // StageManager.HomeTown.
        if (StageManager.instance.curStageId == 999)
        {
            BossLevelManager.instance.GoHome();
        }
        else
        {
            StageManager.instance.HomeTown();
        }


        // Restores the living state after the return home: Idle clip, Idle state, white tint,
        // scanning allowed again.
        ani.Play("PCIdleAni" + UnitAniName);
        ChangeState(State.Idle);
        dead = false;
        spr.color = Color.white;
        attacking = false;
        DeadEffect.SetActive(false);
        yield return new WaitForSeconds(2f);
        // Only the effect of this death is hidden here, even if the hero died again since.
        deadEffect.SetActive(false);
    }

    public void RevivePlayer()
    {
        mycoll.enabled = true;
    }

    /// <summary>
    /// Clears both targets, so the Attack handler takes its Enemy == null exit once AttackEnd is
    /// true.
    /// </summary>
    public void CurrentEnemyDead()
    {

        Enemy = null;
        curEnemy = null;
    }

    IEnumerator Factory()
    {
        yield return new WaitForSeconds(0.05f);
        isDragUnit = false;
    }

    /// <summary>
    /// Does nothing without an Enemy. Damage is myParams.GetRandomAttack(), which returns
    /// attackMax.
    /// </summary>
    public void AttackCalculate()
    {
        if (Enemy != null)
        {
            curEnemyParams = Enemy.GetComponent<PlayerParams>();
            int attackPower = myParams.GetRandomAttack();

            // Pooled damage number placed 1.0 unit above the enemy, showing the rounded attack
            // value.
            GameObject obj = UnitManager.instance.demagePlayer.GetPooledObject();
            obj.SetActive(true);
            obj.GetComponentInChildren<Text>().text = string.Empty + Mathf.Round(attackPower);
            obj.transform.position = new Vector3(Enemy.position.x, Enemy.position.y + 1.00f, Enemy.position.z);

            // effectListId picks which pool in EffectList.instance.effectList supplies the hit
            // effect, placed 0.5 above the enemy.
            GameObject hitEffect = EffectList.instance.effectList[effectListId].GetPooledObject();
            hitEffect.SetActive(true);
            hitEffect.GetComponent<SpriteRenderer>().color = new Color32(0xff, 0xff, 0xff, 255);
            hitEffect.transform.position = new Vector3(Enemy.position.x, Enemy.position.y + 0.5f, Enemy.position.z);
            hitEffect.transform.localScale = Vector3.one;
            SoundManager.instance.PlayerHit();
            // Dealt last: a killing hit tells this necromancer its enemy is dead, which clears Enemy.
            curEnemyParams.SetEnemyAttack(attackPower);
        }
    }

    IEnumerator ShowHitEffect()
    {
        Effect = Instantiate(attEffect);
        if (Enemy != null)
        {
            Effect.transform.position = new Vector3(Enemy.position.x, Enemy.position.y + 0.5f, 0);
        }
        else
        {
            Effect.transform.position = new Vector3(0, 20, 0);
        }

        yield return new WaitForSeconds(1.0f);
        Destroy(Effect);
    }

    #region UpdateState
    /// <summary>
    /// Called once per FixedUpdate, so each handler runs at the physics rate.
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
    #endregion

    /// <summary>
    /// Every 0.4 s, unless attacking, scans all objects tagged "Enemy" and keeps the nearest as
    /// Enemy, then restarts itself.
    /// </summary>
    IEnumerator ReSearch()
    {
        yield return new WaitForSeconds(0.4f);

        if (attacking == false)
        {
            // Start value for the best distance, larger than any expected gap on the map.
            float curDistance = 10000.0f;

            GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");

            for (int i = 0; i < enemys.Length; i++)
            {
                float distance = Vector3.Distance(this.transform.position, enemys[i].transform.position);
                float absCurDistance = Mathf.Abs(curDistance);
                float absDistance = Mathf.Abs(distance);


                // True when this enemy is at or below the best distance so far. Ties go to the
                // later enemy, and each closer enemy overwrites Enemy and may change state in
                // turn.
                if (Mathf.Min(absCurDistance, absDistance) == absDistance)
                {

                    curDistance = distance;
                    Enemy = enemys[i].transform;

                    float distanceFromPlayer = Vector3.Distance(this.transform.position, Enemy.transform.position);
                    if (distanceFromPlayer <= chaseDistance)
                    {
                        curEnemy = Enemy;
                    }

                    // Within attack range the attack clip and Attack state start at once, even if
                    // autoPlay is off.
                    if (distanceFromPlayer <= attackDistance)
                    {
                        curEnemy = Enemy;
                        ani.Play("PCAttAni" + UnitAniName);
                        ChangeState(State.Attack);
                    }


                    if (autoPlay)
                    {
                        if (distanceFromPlayer <= chaseDistance)
                        {

                            ani.Play("PCWalkAni" + UnitAniName);
                            ChangeState(State.Chase);
                        }
                        else
                        {
                            // Counting happens only under autoPlay, when the enemy kept in this
                            // pass is beyond chase range.
                            targetChangeCount++;
                            if (targetChangeCount == 10)
                            {
                                if (autoPlay)
                                {

                                    // Random offset of up to ±6.5 on x and ±7.5 on y from the
                                    // current position.
                                    float ranX = Random.Range(-6.5f, 6.5f);
                                    float ranY = Random.Range(-7.5f, 7.5f);


                                    curTargetPos = new Vector3(transform.position.x + ranX, transform.position.y + ranY);
                                    // Keeps the destination inside x −18 to 19.4 and y −23.96 to
                                    // 22.51; the z of the target is 0.
                                    curTargetPos = new Vector3(Mathf.Clamp(curTargetPos.x, -18f, 19.4f), Mathf.Clamp(curTargetPos.y, -23.96f, 22.51f));
                                    TurnToDestination();
                                    ani.Play("PCWalkAni" + UnitAniName);
                                    ChangeState(State.Move);

                                }

                                targetChangeCount = 0;
                            }
                        }
                    }



                }
            }
        }

        // Starting a new run before this one ends keeps a single repeating scan alive.
        StartCoroutine(ReSearch());
    }

    #region DoState
    /// <summary>
    /// Idle drops any target in range and the attacking flag on every tick.
    /// </summary>
    void IdleState()
    {
        if (curEnemy != null)
        {
            curEnemy = null;
        }
        if (attacking)
        {
            attacking = false;
        }
    }

    void MoveState()
    {
        if (goIdle)
        {
            attacking = false;
            goIdle = false;
            ani.Play("PCIdleAni" + UnitAniName);
            ChangeState(State.Idle);
        }


        // Unity's Vector3 == allows a tiny tolerance, and MoveTowards lands exactly on the target,
        // so arrival is detected.
        if (transform.position == curTargetPos)
        {
            attacking = false;
            ani.Play("PCIdleAni" + UnitAniName);
            ChangeState(State.Idle);
        }
        else
            MoveToDestination();
    }

    void ChaseState()
    {
        if (goIdle)
        {
            attacking = false;
            goIdle = false;
            ani.Play("PCIdleAni" + UnitAniName);
            ChangeState(State.Idle);
        }

        // An enemy within attackDistance is attacked. Only one beyond both distances is let go.
        if (GetDistanceFromEnemy() <= attackDistance)
        {
            curEnemy = Enemy;
            // The target's stats are cached here, before the Attack state begins.
            curEnemyParams = Enemy.gameObject.GetComponent<PlayerParams>();
            attacking = true;
            EnemyTurnToDestination();
            ani.Play("PCAttAni" + UnitAniName);
            ChangeState(State.Attack);
        }
        else if (GetDistanceFromEnemy() > chaseDistance)
        {
            curEnemy = null;
            Enemy = null;
            ani.Play("PCIdleAni" + UnitAniName);
            ChangeState(State.Idle);
        }
        else
        {
            MoveToEnemy();
            EnemyTurnToDestination();
        }
    }

    /// <summary>
    /// Every exit from Attack waits for AttackEnd, so the running swing finishes first. The exits
    /// are: target beyond attackDistance, target's UnitFSM reporting dead, or no target.
    /// </summary>
    void AttackState()
    {
        if (Enemy != null)
        {
            EnemyTurnToDestination();
            if (effect != null)
            {
                effect.SetActive(true);
            }

            if (GetDistanceFromEnemy() > attackDistance)
            {
                if (AttackEnd)
                {
                    curEnemy = null;
                    Enemy = null;
                    attacking = false;
                    ani.Play("PCIdleAni" + UnitAniName);
                    ChangeState(State.Idle);
                }

            }

            if (Enemy != null)
            {
                // The target must carry a UnitFSM for this check.
                if (Enemy.gameObject.GetComponent<UnitFSM>().dead)
                {
                    if (AttackEnd)
                    {
                        curEnemy = null;
                        Enemy = null;
                        attacking = false;
                        ani.Play("PCIdleAni" + UnitAniName);
                        ChangeState(State.Idle);
                    }
                }
            }
        }
        if (Enemy == null)
        {
            if (AttackEnd)
            {
                attacking = false;
                curEnemy = null;
                Enemy = null;
                ani.Play("PCIdleAni" + UnitAniName);
                ChangeState(State.Idle);
            }
        }
    }

    /// <summary>
    /// Dead keeps both targets cleared every tick until PlayerDead moves back to Idle.
    /// </summary>
    void DeadState()
    {
        Enemy = null;
        curEnemy = null;
    }

    void NoState()
    {

    }

    #endregion

    /// <summary>
    /// Ignored while dead. Otherwise it faces the destination and walks toward it in the Move
    /// state.
    /// </summary>
    public void MoveTo(Vector3 tPos)
    {
        if (currentState == State.Dead) return;
        curTargetPos = tPos;
        TurnToDestination();
        ani.Play("PCWalkAni" + UnitAniName);
        ChangeState(State.Move);
    }

    /// <summary>
    /// Returns 10 when there is no Enemy. With the default radii that counts as out of both chase
    /// and attack range.
    /// </summary>
    float GetDistanceFromEnemy()
    {
        float distance = 10.0f;
        if (Enemy != null)
        {
            distance = Vector3.Distance(transform.position, Enemy.position);
            return distance;
        }
        else
        {
            return distance;
        }
    }

    /// <summary>
    /// Sorting order falls as y rises: y −1.2 gives sortingOrder 12, and y 2.35 gives −23, so lower
    /// units draw in front.
    /// </summary>
    void FixedUpdate()
    {
        float tileY = transform.localPosition.y;
        tileY = tileY * 10;
        spr.sortingOrder = -(int)tileY;
        UpdateState();
    }

    /// <summary>
    /// Turns toward Enemy only within chaseDistance. A target to the left clears flipX; one at or
    /// right of this x sets it.
    /// </summary>
    void EnemyTurnToDestination()
    {
        if (Enemy != null)
        {
            if (GetDistanceFromEnemy() <= chaseDistance)
            {
                float diffX = Enemy.position.x - transform.position.x;

                if (diffX < 0)
                {
                    spr.flipX = false;
                }
                else
                {
                    spr.flipX = true;
                }
            }
        }
    }
    /// <summary>
    /// Same facing rule as EnemyTurnToDestination, applied to curTargetPos.
    /// </summary>
    void TurnToDestination()
    {
        float diffX = curTargetPos.x - transform.position.x;

        if (diffX < 0)
        {
            spr.flipX = false;
        }
        else
        {
            spr.flipX = true;
        }
    }

    /// <summary>
    /// Range(0, 10) yields 0–9. Values 6–9 (4 of 10) clear flipX; the other 6 of 10 set it.
    /// </summary>
    void RandomTurnToDestination()
    {
        int changeLeftRight = Random.Range(0, 10);
        if (changeLeftRight > 5)
        {
            spr.flipX = false;
        }
        else
        {
            spr.flipX = true;
        }
    }

    void MoveToDestination()
    {

        // moveSpeed 2 with movePlusSpeed 15 gives 2 + 1 = 3 units per second, scaled by
        // Time.deltaTime.
        float moveSpd = moveSpeed + (movePlusSpeed / 10);
        transform.position = Vector3.MoveTowards(transform.position, curTargetPos, moveSpd * Time.deltaTime);
        curStepSpeed = moveSpd;
    }

    void MoveToEnemy()
    {

        float moveSpd = moveSpeed + (movePlusSpeed / 10);

        if (Enemy != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, Enemy.position, moveSpd * Time.deltaTime);
        }
        // curStepSpeed is updated even when Enemy is null and nothing moved.
        curStepSpeed = moveSpd;
    }

    /// <summary>
    /// Waits curStepSpeed × 0.1 s between steps (speed 3 gives 0.3 s), plays a step while moving,
    /// then restarts itself.
    /// </summary>
    IEnumerator StepSpeed()
    {
        yield return new WaitForSeconds(curStepSpeed * 0.1f);
        if (move_ing)
        {
            SoundManager.instance.PlayerStep();
        }

        StartCoroutine(StepSpeed());

    }

}
