/*
 * Runs a wandering event creature that pays gold when tapped. Start either hides it on stage 999
 * or calls MovePig, which places it near the player and starts DisappearTime. That coroutine swaps
 * the shared PlayerRandomPos target every 5 seconds, and FixedUpdate walks the creature toward
 * whichever target is current. TouchPig pays out only while touching and touchDelay are both
 * false. After 20 seconds DisappearTime sets touching, disables the collider and plays the leaving
 * animation, and HamjelDead restores colour, animation and collider before deactivating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventHamjel : MonoBehaviour
{
    private Animator ani;
    public int eventUnitNum;

    private CircleCollider2D coll;
    private SpriteRenderer spriteRenderer;
    private float RandomPosx;
    private float RandomPosy;
    private Transform player;
    private Vector3 PlayerRandomPos;
    private int Random00;

    /// <summary>
    /// Set once the 20-second lifetime ends, and it blocks further payouts until MovePig clears it.
    /// </summary>
    private bool touching = false;
    /// <summary>
    /// True for 0.2 seconds after each payout, so rapid taps inside that window pay only once.
    /// </summary>
    private bool touchDelay = false;
    // Start is called before the first frame update
    void Start()
    {
        // Stage 999 never shows this creature: the object is deactivated before MovePig runs, so
        // FixedUpdate never runs there either.
        if (StageManager.instance.curStageId == 999)
            this.gameObject.SetActive(false);
        else
            MovePig();
    }

    /// <summary>
    /// Clears the touch flags and re-enables the collider that DisappearTime turns off. It then
    /// places the creature within ±2.5 units of the player on each axis, where it stays until
    /// DisappearTime picks its first target.
    /// </summary>
    public void MovePig()
    {
        // Components and the player are looked up on every call, so MovePig works as the only
        // setup step.
        coll = this.GetComponent<CircleCollider2D>();
        spriteRenderer = this.GetComponent<SpriteRenderer>();
        coll.enabled = true;
        ani = this.GetComponent<Animator>();
        player = GameObject.FindWithTag("Player").transform;
        touching = false;
        touchDelay = false;

        RandomPosx = Random.Range(-2.5f, 2.5f);
        RandomPosy = Random.Range(-2.5f, 2.5f);
        transform.position = new Vector3(player.position.x + RandomPosx, player.position.y + RandomPosy);
        PlayerRandomPos = transform.position;

        StartCoroutine(DisappearTime());
    }

    public void TouchPig()
    {
        if (!touching && !touchDelay)
        {
            SoundManager.instance.PlayerHit();
            ani.Play("Ev_HamjelAni01_02");
            // The reward is stage id times stage grade, e.g. stage 12 at grade 3 adds 36 gold and
            // the floating label reads "+36".
            CostManager.instance.AddToGold(StageManager.instance.curStageId * StageManager.instance.curstageGrade);
            GameObject newGold = CostManager.instance.plusGolds.GetPooledObject();
            // The label appears about 3 units above the creature, jittered ±0.5 on x and ±0.7 on
            // y, so quick repeat payouts don't stack exactly.
            newGold.transform.position = new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + 3f + Random.Range(-0.7f, 0.7f), transform.position.z);
            newGold.GetComponentInChildren<UnityEngine.UI.Text>().text = "+" + Mathf.Round(StageManager.instance.curStageId * StageManager.instance.curstageGrade);
            newGold.transform.localScale = Vector3.one * 0.7f;
            newGold.SetActive(true);
            StartCoroutine(TouchDelay());
        }
    }

    IEnumerator TouchDelay()
    {
        touchDelay = true;
        yield return new WaitForSeconds(0.2f);
        touchDelay = false;
    }

    public void TouchEnd()
    {
        ani.Play("Ev_HamjelAni01_01");
    }

    /// <summary>
    /// Retargets at 5, 10 and 15 seconds, each time to a fresh offset within ±2.5 of where the
    /// player is at that moment. At 20 seconds it stops accepting touches.
    /// </summary>
    IEnumerator DisappearTime()
    {
        yield return new WaitForSeconds(5f);
        RandomPosx = Random.Range(-2.5f, 2.5f);
        RandomPosy = Random.Range(-2.5f, 2.5f);
        PlayerRandomPos = new Vector3(player.position.x + RandomPosx, player.position.y + RandomPosy);

        yield return new WaitForSeconds(5f);
        RandomPosx = Random.Range(-2.5f, 2.5f);
        RandomPosy = Random.Range(-2.5f, 2.5f);
        PlayerRandomPos = new Vector3(player.position.x + RandomPosx, player.position.y + RandomPosy);

        yield return new WaitForSeconds(5f);
        RandomPosx = Random.Range(-2.5f, 2.5f);
        RandomPosy = Random.Range(-2.5f, 2.5f);
        PlayerRandomPos = new Vector3(player.position.x + RandomPosx, player.position.y + RandomPosy);
        
        yield return new WaitForSeconds(5f);
        touching = true;
        coll.enabled = false;
        ani.Play("Ev_HamjelAni01_03");
    }

    public void HamjelDead()
    {
        spriteRenderer.color = Color.white;
        ani.Play("Ev_HamjelAni01_01");
        coll.enabled = true;
        this.gameObject.SetActive(false);
    }

    void TurnToDestination()
    {
        // flipX is true when the target is level with or to the right of the creature (diffX ≥ 0),
        // so the unflipped sprite is used only when moving left.
        float diffX = PlayerRandomPos.x - this.transform.position.x;
        if (diffX < 0.0f)
            spriteRenderer.flipX = false;
        else
            spriteRenderer.flipX = true;

        // Moves at most 3 units per second; inside FixedUpdate deltaTime is the fixed step, so the
        // pace doesn't depend on frame rate.
        transform.position = Vector3.MoveTowards(transform.position, PlayerRandomPos, 3f * Time.deltaTime);
    }

    void FixedUpdate()
    {
        TurnToDestination();

        float yPos = transform.localPosition.y * 10f;
        // Sort order is minus ten times local y, truncated: y = 1.25 gives -12 and y = -0.5 gives
        // 5, so lower objects draw in front.
        spriteRenderer.sortingOrder = -((int)yPos);
    }
}
