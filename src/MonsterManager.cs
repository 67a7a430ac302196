/*
 * Spawns enemies and event objects from object pools: ordinary monsters, a mid-boss, a stage boss
 * with a logo, a level boss, a chest and a recurring event unit. Each spawn takes an inactive
 * object from a pool and places it at a random point, either across the field or near the object
 * tagged Player. It then activates the object, sets its enemy and boss flags, calls InitParams and
 * sets its scale. BossSpon stores its id in curId, which NextStageBossSpon later uses to pick the
 * stage boss pool. The event unit is fetched once in Start, and a coroutine tries to activate it
 * every 130 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterManager : MonoBehaviour
{
    // ===== 변수 영역 ===== 
    public int MonsterSelector;         // 몬스터 셀렉션 용
    public int MonsterNumMin;           // 몬스터 소환 숫자
    public int MonsterNumMax;           // 몬스터 소환 숫자
    public int MonsterSponMax;          // 몬스터 스폰 최대 수
    public ObjectPooler Chest;          // 보물상자
    public ObjectPooler Hamjel;         // 함젤
    public ObjectPooler bossLogo;
    public Transform player;            // 플레이어 트랜스폼
    /// <summary>
    /// Shared scratch position that every spawn method overwrites; it is only meaningful right
    /// after it is assigned.
    /// </summary>
    private Vector3 RandomPos;          // 몬스터 소환용 값
    /// <summary>
    /// Only the first MonsterManager to run Awake fills this; later ones leave it unchanged.
    /// </summary>
    public static MonsterManager instance;      // 몬스터매니저 인스턴스
    /// <summary>
    /// Holds the single event unit taken in Start; the spawn methods declare locals with the same
    /// name that hide this field.
    /// </summary>
    private GameObject newObj;                   // 몬스터 임시 오브젝트
    /// <summary>
    /// Id from the most recent BossSpon call, reused by NextStageBossSpon to choose which pool the
    /// stage boss comes from.
    /// </summary>
    private int curId;

    /// <summary>
    /// Set to true by NextStageBossSpon; no method in this class sets it back to false.
    /// </summary>
    public bool stageBossSummoning;

    void Awake()
    {
        //스태틱 메모리에 클래스를 담아둔다.
        if (instance == null)                   // 몬스터매니저 인스턴스가 비어있을경우
        {
            instance = this;                    // 자기 자신으로 채워준다        
        }
    }

    void Start()
    {
        // The reference is kept so the timer can check activeInHierarchy and skip spawning while
        // this unit is already out.
        newObj = Hamjel.GetPooledObject();
        newObj.SetActive(false);

        // 함젤 소환 타이머
        StartCoroutine(HamjelSponDeley());
    }


    /// <summary>
    /// Waits 130 seconds, maybe spawns, then starts a fresh copy of itself, so it repeats for as
    /// long as the component runs.
    /// </summary>
    IEnumerator HamjelSponDeley()
    {
        // 일정 시간 후 함젤을 소환한다
        yield return new WaitForSeconds(130f);
        // 로비가 아닐때 & 이벤트 중 함젤이 없을경우 함젤소환
        if (StageManager.instance.curStageId != 0 && StageManager.instance.curStageId != 999 && !newObj.activeInHierarchy)
        {
            // Runs only when the stage id is neither 0 nor 999 and the held unit is inactive.
            EventHamjelUnitSpon();            
        }
        StartCoroutine(HamjelSponDeley());
    }

    /// <summary>
    /// Can also be called directly; it activates the held unit without checking whether it is
    /// already active.
    /// </summary>
    public void EventHamjelUnitSpon()
    {
        CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[4]);
        // 함젤 생성
        newObj.SetActive(true);
        newObj.GetComponent<EventHamjel>().MovePig();
    }

    /// <summary>            
    /// 보물상자 생성
    /// </summary>
    public void EventChestUnitSpon()
    {              
        // 맵에 보물상자 소환
        float randomX = Random.Range(-16f, 16f);
        // The float Random.Range includes both ends, so x is in [-16, 16] and y is in [-20, 20];
        // the two-argument Vector3 leaves z at 0.
        float randomY = Random.Range(-20f, 20f);
        RandomPos = new Vector3(randomX, randomY);
        GameObject newObj = Chest.GetPooledObject();                                      // 오브젝트 가져오기
        newObj.transform.position = RandomPos;
        newObj.SetActive(true);
        // Pooled objects keep their state from earlier use, so the open state and sorting check
        // are reset on every spawn.
        newObj.GetComponent<EventUnit>().ResetalreadyOpen();
        newObj.GetComponent<SortingOrder>().ResetRecheck();
    }

    /// <summary>
    /// 일반 몬스터 소환
    /// </summary>
    /// <param name="id"> 스테이지3 몬스터 3종 </param>
    public void MonsterSpon(int id,                   // 몬스터 아이디
                            int sponAmount)           // 몬스터 소환 숫자                                                   
    {
        // A sponAmount of zero or less spawns nothing.
        for (int i = 0; i < sponAmount; i++)
        {
            float randomX = Random.Range(-16f, 16f);
            float randomY = Random.Range(-20f, 20f);
            RandomPos = new Vector3(randomX, randomY);

            // 사냥터 : 몬스터 소환
            GameObject newObj = SummonManager.instance.Units[id - 1].GetPooledObject();     // 오브젝트 가져오기
            // The id is 1-based: id 3 uses SummonManager.instance.Units[2].
            newObj.transform.position = RandomPos;          // 위치 값 할당
            newObj.SetActive(true);                         // 오브젝트 활성화        
            newObj.GetComponent<UnitFSM>().enemy = true;    // 해당 몬스터 에너미 true (화면이동시 에너미 비활성화)   
            newObj.GetComponent<UnitFSM>().Reseting();
            newObj.GetComponent<PlayerParams>().enemy = true;
            // All three boss flags are written on every spawn because the same pool also supplies
            // bosses, and a reused object would otherwise keep an old flag.
            newObj.GetComponent<PlayerParams>().M_Boss = false;
            newObj.GetComponent<PlayerParams>().Stage_Boss = false;
            newObj.GetComponent<PlayerParams>().Level_Boss = false;
            newObj.GetComponent<PlayerParams>().InitParams();
            // The scale is reset because bosses from the same pools are scaled to 1.3 or 1.5.
            newObj.transform.localScale = Vector3.one; // 기본크기
        }
    }

    /// <summary>
    /// 중간보스 소환
    /// </summary>
    /// <param name="id"></param>
    public void BossSpon(int id)
    {        
        // Records the id so a later NextStageBossSpon spawns its stage boss from the same pool.
        curId = id;
        // 사냥터 : boss 소환        
        float randomX = Random.Range(-16f, 16f);
        float randomY = Random.Range(-20f, 20f);
        RandomPos = new Vector3(randomX, randomY);
        GameObject newObj = SummonManager.instance.Units[id - 1].GetPooledObject();
        newObj.transform.position = RandomPos;
        newObj.SetActive(true);
        newObj.GetComponent<UnitFSM>().enemy = true;
        newObj.GetComponent<UnitFSM>().Reseting();
        newObj.GetComponent<PlayerParams>().enemy = true;
        newObj.GetComponent<PlayerParams>().M_Boss = true;
        newObj.GetComponent<PlayerParams>().Stage_Boss = false;
        newObj.GetComponent<PlayerParams>().Level_Boss = false;
        newObj.GetComponent<PlayerParams>().InitParams();
        // Mid-bosses are drawn at 1.3 times the normal size.
        newObj.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);        
    }

    public void NextStageBossSpon()
    {       
        // stageBossSummoning stays true until the stage boss dies or the field is cleared;
        // meanwhile every call shows the notice text instead.
        if (!stageBossSummoning)
        {
            // On stage 999 the call does nothing at all and shows no text.
            if (StageManager.instance.curStageId != 999)
            {
                // The flag is set before spawning, so any further call shows the notice at the
                // bottom of this method instead of spawning again.
                stageBossSummoning = true;                
                CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[5]); // 보스 소한 텍스트
                // The boss button is disabled as well, so it cannot be pressed while this boss is
                // out.
                StageManager.instance.bossButton.interactable = false;

                float movePosX = 0;
                float movePosY = 0;
                int bossStageId = curId;
                // Looks up the Player tag on each call instead of using the player field.
                Transform target = GameObject.FindWithTag("Player").transform;
                movePosX = Random.Range(-4f, 4f);
                movePosY = Random.Range(-4f, 4f);
                // Each axis gets an offset of up to 4 units: a player at (10, 5) yields a point
                // within (6..14, 1..9).
                RandomPos = new Vector3(target.position.x + movePosX, target.position.y + movePosY);
                GameObject newObj = SummonManager.instance.Units[bossStageId - 1].GetPooledObject();
                // The logo comes from its own pool and is given to the boss's UnitFSM at the next
                // step.
                GameObject newbossLogo = bossLogo.GetPooledObject();

                newObj.transform.position = RandomPos;
                newObj.SetActive(true);
                newObj.GetComponent<PlayerParams>().enemy = true;
                newObj.GetComponent<PlayerParams>().M_Boss = false;
                newObj.GetComponent<PlayerParams>().Stage_Boss = true;
                newObj.GetComponent<PlayerParams>().Level_Boss = false;
                newObj.GetComponent<PlayerParams>().InitParams();
                newObj.GetComponent<UnitFSM>().enemy = true;
                newObj.GetComponent<UnitFSM>().StageId = bossStageId;
                newObj.GetComponent<UnitFSM>().Reseting();
                newObj.GetComponent<UnitFSM>().newbossLogo = newbossLogo;
                // Stage bosses are drawn at 1.5 times the normal size.
                newObj.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

                Transform hpTurnoff = newObj.GetComponent<PlayerParams>().HpTurnoff.transform;
                newbossLogo.SetActive(true);
                // The logo is parented first, so its world position set next follows the boss from
                // then on.
                newbossLogo.transform.SetParent(newObj.transform);
                // Places the logo 0.5 units below the HpTurnoff object: HpTurnoff at (2, 3, 0)
                // puts the logo at (2, 2.5, 0).
                newbossLogo.transform.position = new Vector3(hpTurnoff.position.x, hpTurnoff.position.y - 0.5f, hpTurnoff.position.z);
                newbossLogo.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
        else
        {
            // Shown instead of spawning while stageBossSummoning is still true.
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[20]);
        }
    }  

    /// <summary>
    /// Spawns a level boss without any flag or stage check, so repeated calls each spawn another
    /// one, placed within 2.5 units of the player on each axis.
    /// </summary>
    public void NextLevelBossSpon(int id)
    {
        Transform target = GameObject.FindWithTag("Player").transform;
        float movePosX = Random.Range(-2.5f, 2.5f);
        float movePosY = Random.Range(-2.5f, 2.5f);
        RandomPos = new Vector3(target.position.x + movePosX, target.position.y + movePosY);
        GameObject newObj = SummonManager.instance.Units[id - 1].GetPooledObject();
        newObj.transform.position = RandomPos;
        newObj.SetActive(true);
        newObj.GetComponent<UnitFSM>().enemy = true;
        // StageId is set before Reseting, matching the order used by NextStageBossSpon.
        newObj.GetComponent<UnitFSM>().StageId = id;
        newObj.GetComponent<UnitFSM>().Reseting();
        newObj.GetComponent<PlayerParams>().enemy = true;
        newObj.GetComponent<PlayerParams>().M_Boss = false;
        newObj.GetComponent<PlayerParams>().Stage_Boss = false;
        newObj.GetComponent<PlayerParams>().Level_Boss = true;
        newObj.GetComponent<PlayerParams>().InitParams();
        newObj.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }
}
