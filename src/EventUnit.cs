/*
 * Controls an event chest that can be opened once per appearance. OpenUI rolls which of two chest
 * panels to show, and alreadyOpen blocks repeat opens. ChestClose plays the closing animation,
 * calls MonsterManager.EventChestUnitSpon and deactivates the chest. Any trigger contact teleports
 * the chest to a random spot.
 */
using UnityEngine;

public class EventUnit : MonoBehaviour
{
    private Animator ani;
    private BoxCollider2D boxColl;
    public int eventUnitNum;

    private SortingOrder sortingOrder;

    private bool alreadyOpen;
    // Start is called before the first frame update
    void Start()
    {
        ani = this.GetComponent<Animator>();
        sortingOrder = this.GetComponent<SortingOrder>();
    }

    public void ResetalreadyOpen()
    {
        alreadyOpen = false;
        // The components are fetched again here, so a reset that happens before Start still leaves
        // ani and sortingOrder set.
        ani = this.GetComponent<Animator>();
        sortingOrder = this.GetComponent<SortingOrder>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any collider entering, not only the player, moves the chest to a point within x ±16 and
        // y ±20. SortingOrder is then asked to recheck its draw order.
        float randomPosX = Random.Range(-16f, 16f);
        float randomPosY = Random.Range(-20f, 20f);
        Vector3 spawnPosition = new Vector3(randomPosX, randomPosY);
        transform.position = spawnPosition;
        sortingOrder.ResetRecheck();
    }

    public void OpenUI()
    {
        if (!alreadyOpen)
        {
            alreadyOpen = true;
            ani.Play("Ev_ChestAni01_01");
            // The roll gives 0 to 99. Values 31 to 99 (69 of 100) open the gold panel; 0 to 30 (31
            // of 100) open the other panel and record this chest's number and transform.
            int randomCash = Random.Range(0, 100);
            if (randomCash > 30)
            {
                UIManager.instance.EventChestGoldOpen();
            }
            else
            {
                UIManager.instance.EventChestOpen();
                ADManager.instance.eventNum = eventUnitNum;
                CostManager.instance.DiaPos = transform;
            }
        }
    }

    public void CloseUI()
    {
        UIManager.instance.EventChestClose();
        UIManager.instance.EventChestGoldClose();
    }

    public void ChestClose()
    {
        ani.Play("Ev_ChestAni01_02");
        MonsterManager.instance.EventChestUnitSpon();
        alreadyOpen = false;
        this.gameObject.SetActive(false);
    }
}
