using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Town (stage 0), the field stages 1..30 of each grade and the moves between them. The boss
/// level (999) is entered by BossLevelManager. Saves "StageGrade", "StageLimit" + grade (the first
/// stage still closed, so stages 1..limit-1 are open) and "StageGradeLimit" (highest open grade).
/// </summary>
public class StageManager : MonoBehaviour
{
    public static StageManager instance;

    public int curStageId;              // 0 마을, 1..30 스테이지, 999 보스 레벨
    public int curstageGrade;           // 현재 난이도 (스테이지 목록)
    public int stageGrade;              // 플레이 중인 스테이지의 난이도 (몬스터 능력치)
    public int hpHomeRe;                // 회복 배수 (마을에서 크다)

    /// <summary>
    /// Grade names set in the scene: 1..5 are used as they are, higher grades use entry 7 with
    /// " - n" after it.
    /// </summary>
    public string[] StageGradeName;

    public bool portalClose;            // 튜토리얼 중 스테이지 창 잠금
    public bool necDead;                // 네크로맨서 사망 중
    public bool tutoHomeClose;          // 튜토리얼 중 홈 버튼 숨김
    public bool secondBossSummon;       // 스테이지 보스를 잡고 아직 이 스테이지에 있다

    public Button homeButton;           // 필드에서 마을로
    public Button bossButton;           // 스테이지 보스 소환

    public GameObject stageData;        // StageData 프리팹
    public GameObject stagePanel;       // 스테이지 목록 부모
    public Portal portal;               // 필드의 귀환 포탈
    public GameObject town;             // 마을 배경과 NPC
    public Text stageClearSecText;      // 다음 스테이지까지 남은 초

    private List<GameObject> stageRows = new List<GameObject>();
    private int bossButtonSec;
    private bool bossTimerOn;

    // Unit numbers of each area, as in TutorialManager.UnitStage; three stages an area, 0 is the town.
    private static int[][] areaUnits = new int[][]
    {
        new int[] { },
        new int[] { 1, 2 },
        new int[] { 3, 18 },
        new int[] { 4, 19 },
        new int[] { 5, 20 },
        new int[] { 6, 7, 21 },
        new int[] { 8, 9, 22 },
        new int[] { 10, 11, 23 },
        new int[] { 12, 13, 24 },
        new int[] { 14, 15, 25 },
        new int[] { 16, 17, 26 }
    };

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        curstageGrade = PlayerPrefs.GetInt("StageGrade");
        if (curstageGrade == 0)
        {
            curstageGrade = 1;
        }
        stageGrade = curstageGrade;

        HomeTown();
    }

    /// <summary>
    /// Rebuilds the stage list: one StageData row for each open stage 1..limit-1 of the grade.
    /// </summary>
    public void UpdateStage(int grade, int limit)
    {
        for (int i = 0; i < stageRows.Count; i++)
        {
            Destroy(stageRows[i]);
        }
        stageRows.Clear();

        for (int i = 1; i < limit; i++)
        {
            GameObject row = Instantiate(stageData);
            stageRows.Add(row);

            StageData data = row.GetComponent<StageData>();
            data.Stage.text = GradeName(grade);
            data.StageNum.text = i.ToString();
            data.StageName.text = TranslationManager.instance.stageName[i];
            data.StageEnter.text = TranslationManager.instance.stageEnter;

            int stageId = i;
            data.thisButton.onClick.AddListener(() => StageGo(grade, stageId));

            // SetParent keeps world scale, so local scale is reset to 1 afterwards.
            row.transform.SetParent(stagePanel.transform);
            row.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Opens the grade and, in it, every stage below stageId; saved values only ever grow.
    /// </summary>
    public void StageLockOn(int grade, int stageId)
    {
        if (PlayerPrefs.GetInt("StageGradeLimit") < grade)
        {
            PlayerPrefs.SetInt("StageGradeLimit", grade);
        }
        if (PlayerPrefs.GetInt("StageLimit" + grade) < stageId)
        {
            PlayerPrefs.SetInt("StageLimit" + grade, stageId);
        }
    }

    /// <summary>
    /// Back to town: the field's monsters and graves go, the portal and field buttons hide.
    /// </summary>
    public void HomeTown()
    {
        ClearField();
        curStageId = 0;
        hpHomeRe = 5; // 마을에서는 5배 회복
        secondBossSummon = false;

        town.SetActive(true);
        portal.SelfDestroy();
        homeButton.gameObject.SetActive(false);
        bossButton.gameObject.SetActive(false);
        UIManager.instance.StageBossClearScreen.SetActive(false);
        BGMChange();
    }

    // 스테이지 보스 처치 후 다음 스테이지
    public void AutoNextStage()
    {
        StartCoroutine(AutoNext(curstageGrade, curStageId + 1));
    }

    // 30 스테이지 보스 처치 후 다음 난이도 1 스테이지
    public void AutoNextGrade()
    {
        StartCoroutine(AutoNext(curstageGrade + 1, 1));
    }

    /// <summary>
    /// Shows the stage clear screen counting down, then moves on, unless the screen was closed
    /// (cancel), the necromancer is dying or the player left the stage meanwhile.
    /// </summary>
    IEnumerator AutoNext(int grade, int stageId)
    {
        UIManager.instance.StageBossClearScreen.SetActive(true);
        for (int i = 5; i > 0; i--)
        {
            stageClearSecText.text = i.ToString();
            yield return new WaitForSeconds(1f);
        }

        if (UIManager.instance.StageBossClearScreen.activeInHierarchy && secondBossSummon && !necDead)
        {
            UIManager.instance.StageBossClearScreen.SetActive(false);
            StageGo(grade, stageId);
        }
    }

    // 튜토리얼 스테이지: 현재 난이도의 1 스테이지
    public void TotoStageGo()
    {
        StageGo(curstageGrade, 1);
    }

    /// <summary>
    /// Makes the boss button wait 20 seconds; a new call restarts the count.
    /// </summary>
    public void LoadbossButtonButtonsTimeStart()
    {
        bossButton.interactable = false;
        bossButtonSec = 20;
        if (!bossTimerOn)
        {
            StartCoroutine(BossButtonTime());
        }
    }

    IEnumerator BossButtonTime()
    {
        bossTimerOn = true;
        while (bossButtonSec > 0)
        {
            yield return new WaitForSeconds(1f);
            bossButtonSec--;
        }
        bossTimerOn = false;
        bossButton.interactable = true;
    }

    // 마을 배경음 / 필드 배경음
    public void BGMChange()
    {
        if (curStageId == 0)
        {
            SoundManager.instance.Bgm();
        }
        else
        {
            SoundManager.instance.BgmDark();
        }
    }

    /// <summary>
    /// Enters a stage: the portal home opens after its 5 s, and the area's monsters appear with
    /// one of them as mid boss (the stage boss later comes from the same unit).
    /// </summary>
    void StageGo(int grade, int stageId)
    {
        SoundManager.instance.UIButtonSound();
        UIManager.instance.StageScreen.SetActive(false);
        ClearField();

        if (grade != curstageGrade)
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[13]); // 난이도 변경
        }
        curstageGrade = grade;
        stageGrade = grade;
        PlayerPrefs.SetInt("StageGrade", curstageGrade);
        curStageId = stageId;
        hpHomeRe = 1;
        secondBossSummon = false;

        town.SetActive(false);
        portal.gameObject.SetActive(true);
        portal.PortalReset();
        homeButton.gameObject.SetActive(!tutoHomeClose);
        bossButton.gameObject.SetActive(true);
        LoadbossButtonButtonsTimeStart();
        BGMChange();

        int[] units = areaUnits[(stageId + 2) / 3];
        for (int i = 0; i < units.Length; i++)
        {
            MonsterManager.instance.MonsterSpon(units[i], Random.Range(MonsterManager.instance.MonsterNumMin, MonsterManager.instance.MonsterNumMax));
        }
        MonsterManager.instance.BossSpon(units[Random.Range(0, units.Length)]);
    }

    // 필드의 몬스터와 무덤 정리
    void ClearField()
    {
        // The necromancer and the members drop the monsters they were fighting.
        GameObject.FindWithTag("Player").GetComponent<PlayerFSM>().CurrentEnemyDead();
        GameObject[] units = GameObject.FindGameObjectsWithTag("Unit");
        for (int i = 0; i < units.Length; i++)
        {
            units[i].GetComponent<UnitFSM>().CurrentEnemyDead();
        }
        GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < enemys.Length; i++)
        {
            enemys[i].SetActive(false);
        }
        GameObject[] graves = GameObject.FindGameObjectsWithTag("Grave");
        for (int i = 0; i < graves.Length; i++)
        {
            graves[i].SetActive(false);
        }
        MonsterManager.instance.stageBossSummoning = false;
    }

    string GradeName(int grade)
    {
        if (grade <= 5)
        {
            return StageGradeName[grade];
        }
        return StageGradeName[7] + " - " + (grade - 5);
    }
}
