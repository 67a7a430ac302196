using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The boss challenge, stage 999: a level boss with followers, as strong as stage curStageId of
/// grade stageGrade. Each clear pays bossLevel * 10 diamonds and raises the saved "BossLevel".
/// stageGrade and curStageId stay 0 outside the challenge, so PlayerParams uses StageManager's.
/// </summary>
public class BossLevelManager : MonoBehaviour
{
    public static BossLevelManager instance;

    public int bossLevel;                       // 보스 도전 레벨 (저장)
    public int stageGrade;                      // 보스 레벨의 난이도
    public int curStageId;                      // 보스 레벨의 스테이지
    public bool levelUpLock;                    // 보스 레벨 진행 중

    public GameObject BossLevelRewardScreen;    // 보스 처치 보상 창
    public Text bossLevelRewardRewardText;      // 보상 다이아몬드

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        bossLevel = PlayerPrefs.GetInt("BossLevel");
        if (bossLevel == 0)
        {
            bossLevel = 1;
        }
    }

    /// <summary>
    /// Enters the challenge from town: level n fights like stage (n-1)%30+1 of grade (n-1)/30+1,
    /// against field monster (n-1)%26+1 as level boss with its followers.
    /// </summary>
    public void BossLevelOpen()
    {
        if (StageManager.instance.curStageId != 0)
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[18]); // 마을에서만 가능
        }
        else
        {
            levelUpLock = true;
            stageGrade = (bossLevel - 1) / 30 + 1;
            curStageId = (bossLevel - 1) % 30 + 1;

            StageManager.instance.curStageId = 999;
            StageManager.instance.hpHomeRe = 1;
            StageManager.instance.town.SetActive(false);
            StageManager.instance.portal.gameObject.SetActive(true);
            StageManager.instance.portal.PortalReset();
            StageManager.instance.homeButton.gameObject.SetActive(true);
            StageManager.instance.BGMChange();

            int bossUnit = (bossLevel - 1) % 26 + 1;
            MonsterManager.instance.MonsterSpon(bossUnit, MonsterManager.instance.MonsterNumMax);
            MonsterManager.instance.NextLevelBossSpon(bossUnit);
        }
    }

    // 마을로 (보스 레벨과 일반 스테이지 모두)
    public void GoHome()
    {
        levelUpLock = false;
        stageGrade = 0;
        curStageId = 0;
        StageManager.instance.HomeTown();
    }

    // 보스 처치 후 보상, 잠시 뒤 마을로
    public void GohomeLate()
    {
        StartCoroutine(GoHomeTime());
    }

    IEnumerator GoHomeTime()
    {
        // The reward on the screen is paid and the level raised at once.
        CostManager.instance.AddToDia(bossLevel * 10);
        bossLevel++;
        PlayerPrefs.SetInt("BossLevel", bossLevel);

        yield return new WaitForSeconds(3f);
        // The necromancer may have died and gone home meanwhile.
        if (StageManager.instance.curStageId == 999)
        {
            GoHome();
        }
    }
}
