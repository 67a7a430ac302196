/*
 * Runs a first-launch tutorial and then an endless chain of kill-count missions, saving progress
 * in PlayerPrefs so it survives restarts. Each TutoEnter call advances one dialog step: tutoCount
 * drives the tutorial, and after it firstMissionNum steps through the mission dialogs.
 * gameStartAlready selects the stage: 0 for the tutorial, 1 for the first-mission dialog, 2 for
 * repeating missions. During missions, MissonCheck counts matching reports until curCount reaches
 * MissionCount, which sets missionClearNum to 2. MissionClearReward then pays diamonds, advances
 * missionId and grade, and reopens the mission screen. Other managers are reached through their
 * static instance fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake only while still null, so the first TutorialManager to wake stays the
    /// shared instance.
    /// </summary>
    public static TutorialManager instance;
    public ItemDatabase database;

    public GameObject gameStartScreen;
    public GameObject missionLogScreen;
    public GameObject guideScreen;

    public GameObject tutoEnter;
    public GameObject guideTouch;
    public GameObject miniMission;
    public GameObject missionAgree;
    public GameObject missionClearButton;

    /// <summary>
    /// Refilled with every object tagged "Grave" on each pass of the grave guide coroutine.
    /// </summary>
    private GameObject[] Grave;

    public Transform portalPos;
    public Transform stagePos;
    public Transform homePos;

    public List<GameObject> guideTouchs = new List<GameObject>();

    public Text gameStartScript;

    public Text missionTitle;
    public Text missionScript;
    public Text missionGrade;
    public Text missionMon;
    public Text missionSlot;
    public Text missionClearReward;

    /// <summary>
    /// Step index for the dialog shared by FirstMission and MissionScript; both return it to 0 on
    /// their last step.
    /// </summary>
    public int firstMissionNum;
    /// <summary>
    /// Saved under "GameStartAlready". At 0 the tutorial runs, at 1 the first-mission dialog runs,
    /// and at 2 repeating missions are active and MissonCheck counts progress.
    /// </summary>
    public int gameStartAlready;
    /// <summary>
    /// Tutorial dialog step. No branch handles 5 or 10: step 4 jumps to 6, and the grave coroutine
    /// moves 10 on to 11.
    /// </summary>
    public int tutoCount;
    /// <summary>
    /// At 0 no mission is running, at 1 a mission is accepted and counting, and at 2 the target is
    /// reached and the reward is waiting; saved under "MissionClearNum".
    /// </summary>
    public int missionClearNum;

    public GameObject newButton;

    public int curCount;
    public int missionId;
    /// <summary>
    /// Number of matching reports needed to finish one mission.
    /// </summary>
    public int MissionCount = 20;

    /// <summary>
    /// Grows by one each time missionId wraps past the last mission, so the same 26 missions repeat
    /// at a higher grade.
    /// </summary>
    public int missionGradeCount;

    /// <summary>
    /// Set only when the intro starts from StartIntro, so a replayed tutorial ends at stage 2 and
    /// skips the first-mission dialog.
    /// </summary>
    private bool tutoReStart;

    /// <summary>
    /// Counts one-second passes of GameStartScreenOpen; reaching 35 ends the grave guide.
    /// </summary>
    private int graveGuideCount;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install shows the intro.
        gameStartAlready = PlayerPrefs.GetInt("GameStartAlready");

        if(gameStartAlready == 0)
        {
            gameStartScreen.SetActive(true);
            gameStartScript.text = TranslationManager.instance.tutoText[0];
        }
        missionClearNum = PlayerPrefs.GetInt("MissionClearNum");
        missionGradeCount = PlayerPrefs.GetInt("MissionGradeCount");
        missionId = PlayerPrefs.GetInt("MissionId");
        curCount = PlayerPrefs.GetInt("MissioncurCount");
        // Both accepted (1) and finished (2) missions rebuild the mini-mission panel on load;
        // MissionAgree itself re-detects the finished state from curCount.
        if (missionClearNum ==1)
        {
            MissionAgree();
        }
        else if(missionClearNum == 2)
        {
            MissionAgree();
        }
    }

    public void TutoReStart()
    {
        // Replaying is allowed only when curStageId is 0; otherwise a warning text is shown
        // instead.
        if(StageManager.instance.curStageId == 0)
        {
            UIManager.instance.OptionScreenOpen();

            // Only the in-memory state is reset here. The saved GameStartAlready value changes
            // only when tutorial step 11 writes it.
            gameStartAlready = 0;
            tutoCount = 0;

            graveGuideCount = 0;

            GameObject target = GameObject.FindGameObjectWithTag("Player");
            target.transform.position = new Vector2(0, 0);

            StartIntro();
        }
        else
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.NotEnoughCostInfo[13]); // 이동 불가 메세지 경고
        }
 
    }

    void StartIntro()  // 초반 인트로 
    {
        // Always true when reached from TutoReStart, which has just set gameStartAlready to 0.
        if (gameStartAlready == 0)
        {
            gameStartScreen.SetActive(true);
            gameStartScript.text = TranslationManager.instance.tutoText[0];
            tutoReStart = true;
        }
    }

    public void TutoEnter()  // 대화창 계속 누르기
    {

        // After the tutorial, the same button feeds the mission dialogs instead: stage 1 goes to
        // FirstMission and stage 2 or higher goes to MissionScript.
        if (gameStartAlready >= 1)
        {
            if(gameStartAlready >= 2)
            {
                MissionScript();
            }
            else
            {
                FirstMission();
            }
           
        }

        else if (tutoCount == 0)
        {
            tutoCount = 1;

            gameStartScreen.SetActive(false);
            missionLogScreen.SetActive(true);

            missionTitle.text = TranslationManager.instance.tutoText[1];
            missionScript.text = TranslationManager.instance.tutoText[2];
        }

        else if (tutoCount == 1)
        {
            tutoCount = 2;

            missionTitle.text = TranslationManager.instance.tutoText[1];
            missionScript.text = TranslationManager.instance.tutoText[3];

        }

        else if (tutoCount == 2)
        {
            tutoCount = 3;

            // From here the continue button stays hidden until step 4, and the guide marker points
            // first at the portal and then at the stage button.
            tutoEnter.SetActive(false);

            missionTitle.text = TranslationManager.instance.tutoText[1];
            missionScript.text = TranslationManager.instance.tutoText[4];

            guideScreen.SetActive(true);
            guideScreen.transform.position = portalPos.position;

        }

        else if (tutoCount == 3)
        {
            UIManager.instance.StageScreenOpen();

            tutoCount = 4;

            missionTitle.text = TranslationManager.instance.tutoText[1];
            missionScript.text = TranslationManager.instance.tutoText[5];

            guideScreen.transform.position = stagePos.position;
        }

        else if (tutoCount == 4)
        {

            // Sends the player into the tutorial stage and sets portalClose, which the grave
            // coroutine clears again when it finishes.
            StageManager.instance.TotoStageGo();
            StageManager.instance.portalClose = true;

            tutoCount = 6;

            tutoEnter.SetActive(true);
            guideScreen.SetActive(false);

        }

        else if (tutoCount == 6)
        {
            tutoCount = 7;

            tutoEnter.SetActive(false);


            // Hides the home button and sets tutoHomeClose while the player works through the
            // stage; both are restored after the grave guide ends.
            StageManager.instance.homeButton.gameObject.SetActive(false);
            StageManager.instance.tutoHomeClose = true;

            guideScreen.SetActive(false);

            missionTitle.text = TranslationManager.instance.tutoText[1];
            missionScript.text = TranslationManager.instance.tutoText[6];
        }

        else if (tutoCount == 7)
        {
            tutoCount = 8;

            missionTitle.text = TranslationManager.instance.tutoText[1];
            missionScript.text = TranslationManager.instance.tutoText[7];
        }

        else if (tutoCount == 8)
        {
            tutoCount = 9;

            // Starts the grave guide, which runs about 35 seconds. Meanwhile steps 9 and 10 only
            // close the log, and the coroutine later sets tutoCount to 11.
            StartCoroutine(GameStartScreenOpen());

            missionTitle.text = TranslationManager.instance.tutoText[1];
            missionScript.text = TranslationManager.instance.tutoText[8];


        }

        else if (tutoCount == 9)
        {
            tutoCount = 10;

            missionLogScreen.SetActive(false);

        }


        else if (tutoCount == 11)
        {
            StageManager.instance.HomeTown();
            missionLogScreen.SetActive(false);
            guideScreen.SetActive(false);

            

            // A normal first run ends at 1, so the next TutoEnter opens FirstMission. A replay
            // started through StartIntro ends at 2 instead.
            gameStartAlready = 1;


            if(tutoReStart)
            {
                gameStartAlready = 2;
                tutoReStart = false;

            }
            PlayerPrefs.SetInt("GameStartAlready", gameStartAlready);
        }

        else
        {
            missionLogScreen.SetActive(false);
            guideScreen.SetActive(false);
        }
    }

    IEnumerator GameStartScreenOpen()
    {
        // Graves are searched again on every pass, so graves that appear later also get a marker.
        Grave = GameObject.FindGameObjectsWithTag("Grave");

        for (int i = 0; i < Grave.Length; i++)
        {
            GameObject obj = Instantiate(guideTouch);
            obj.transform.SetParent(Grave[i].transform);
            guideTouchs.Add(obj);
        }
        // Each marker lives for one second before the pass destroys it.
        yield return new WaitForSeconds(1);
        for (int i = 0; i < guideTouchs.Count; i++)
        {
            Destroy(guideTouchs[i]);
        }

        graveGuideCount++;

        // Each pass starts a fresh coroutine rather than looping, so 35 passes take about 35
        // seconds.
        if (graveGuideCount < 35)
        {
            StartCoroutine(GameStartScreenOpen());
        }
        else
        {
            // Unlocks the home button and the portal that earlier tutorial steps locked, then
            // points the guide at home for the final step.
            StageManager.instance.homeButton.gameObject.SetActive(true);
            StageManager.instance.tutoHomeClose = false;
            StageManager.instance.portalClose = false;

            missionLogScreen.SetActive(true);
            guideScreen.SetActive(true);
            guideScreen.transform.position = homePos.position;

            missionTitle.text = TranslationManager.instance.tutoText[1];
            missionScript.text = TranslationManager.instance.tutoText[9];

            tutoCount = 11;
        }
    }


    /// <summary>
    /// Each call moves one step through five dialog texts. Step 4 opens the mission panel through
    /// MissionAgree. Step 5 resets the counter, moves to stage 2 and marks the mission as accepted,
    /// saving both values.
    /// </summary>
    public void FirstMission()// 최초 미션
    {
        if (firstMissionNum == 0)
        {
            firstMissionNum = 1;

            missionLogScreen.SetActive(true);  // 새로운 미션

            missionTitle.text = TranslationManager.instance.tutoText[10];
            missionScript.text = TranslationManager.instance.tutoText[12];
        }

        else if (firstMissionNum == 1)
        {
            firstMissionNum = 2;

            missionTitle.text = TranslationManager.instance.tutoText[10];
            missionScript.text = TranslationManager.instance.tutoText[13];
        }

        else if (firstMissionNum == 2)
        {
            firstMissionNum = 3;

            missionTitle.text = TranslationManager.instance.tutoText[10];
            missionScript.text = TranslationManager.instance.tutoText[14];
        }

        else if (firstMissionNum == 3)
        {
            firstMissionNum = 4;

            missionTitle.text = TranslationManager.instance.tutoText[11];
            missionScript.text = TranslationManager.instance.tutoText[15];
        }

        else if (firstMissionNum == 4)
        {
            firstMissionNum = 5;

            missionTitle.text = TranslationManager.instance.tutoText[10];
            missionScript.text = TranslationManager.instance.tutoText[16];

            MissionAgree();
        }

        else if (firstMissionNum == 5)
        {
            firstMissionNum = 0;
            gameStartAlready = 2;
            PlayerPrefs.SetInt("GameStartAlready", gameStartAlready);
            missionClearNum = 1;
            PlayerPrefs.SetInt("MissionClearNum", missionClearNum);
            missionLogScreen.SetActive(false); 
        }
    }

    public void MissionScript()
    {
        // Random.Range with int arguments excludes the upper bound, so this is 0 or 1. It only
        // picks between two intro texts in the first step.
        int miniMissionC = Random.Range(0, 2);

        if (firstMissionNum == 0)
        {
            // Set to 1 here as well as in both branches below, so the random choice only affects
            // the text.
            firstMissionNum = 1;

            if (miniMissionC == 0)
            {
                firstMissionNum = 1;

                missionLogScreen.SetActive(true);  // 새로운 미션

                missionTitle.text = TranslationManager.instance.tutoText[10];
                missionScript.text = TranslationManager.instance.tutoText[17]; // ~ 처치
            }
            else
            {
                firstMissionNum = 1;

                missionLogScreen.SetActive(true);  // 새로운 미션

                missionTitle.text = TranslationManager.instance.tutoText[10];
                missionScript.text = TranslationManager.instance.tutoText[18]; // ~ 획득

            }
        }

        else if (firstMissionNum == 1)
        {
            firstMissionNum = 2;

            missionTitle.text = TranslationManager.instance.tutoText[10];
            missionScript.text = TranslationManager.instance.tutoText[19]; // 동의

            // Opens the mini-mission panel before the agree button appears. If curCount is already
            // at the target, MissionAgree also switches the mission to the finished state.
            MissionAgree();
            missionAgree.SetActive(true);
        }
        
        else if (firstMissionNum == 2)
        {
            missionAgree.SetActive(false);
            firstMissionNum = 3;

            missionTitle.text = TranslationManager.instance.tutoText[10];
            missionScript.text = TranslationManager.instance.tutoText[20];

        }

        else if (firstMissionNum == 3)
        {
            // The last step closes the log and marks the mission as accepted, which makes
            // MissionScreenOpen do nothing until the mission is finished.
            missionLogScreen.SetActive(false);
            firstMissionNum = 0;

            missionClearNum = 1;
            PlayerPrefs.SetInt("MissionClearNum", missionClearNum);
        }
    }

    /// <summary>
    /// Each call advances the mission dialog by one step when no mission is running, or shows the
    /// reward button when one is finished; an accepted mission (1) does nothing. The new-mission
    /// button on the "BG" object's NPCManager is hidden in both cases.
    /// </summary>
    public void MissionScreenOpen()  // 미션스크린 오픈
    {
        if (missionClearNum == 0)
        {
            if (gameStartAlready == 2)
            {
                MissionScript();

                GameObject BG = GameObject.FindWithTag("BG");

                BG.GetComponent<NPCManager>().newButton.SetActive(false);
            }
            else
            {
                FirstMission();
                GameObject BG = GameObject.FindWithTag("BG");

                BG.GetComponent<NPCManager>().newButton.SetActive(false);
            }

        }

        // A separate if rather than else, so if the dialog step above reached 2 through
        // MissionAgree, the reward button opens in the same call.
        if (missionClearNum == 2)
        {
            MissionClearOpen();
            GameObject BG = GameObject.FindWithTag("BG");

            BG.GetComponent<NPCManager>().newButton.SetActive(false);
        }
    }

    public void MissionAgree()  // 동의
    {
        miniMission.SetActive(true);
        newButton.SetActive(true);

        // Grades 0 to 4 use names 1 to 5. Higher grades reuse name 7 with a suffix:
        // missionGradeCount 6 gives name 7 followed by " - 2".
        if (missionGradeCount + 1 <= 5)
        {
            missionGrade.text = StageManager.instance.StageGradeName[missionGradeCount + 1];
        }
        else
        {
            missionGrade.text = StageManager.instance.StageGradeName[7] + " - " + (missionGradeCount + 1 - 5);
        }
        

        // Mission ids are 0-based, but the database item is looked up with missionId + 1.
        missionMon.text = database.FetchItemByID(missionId + 1).Title + TranslationManager.instance.miniText; // 번역기사용

        missionSlot.text = curCount + " / " + MissionCount;

        // Covers a counter restored from PlayerPrefs that is already at the target, marking the
        // mission as finished and saving that state.
        if (curCount >= MissionCount)
        {
            missionSlot.text = TranslationManager.instance.missionSlot;
            missionClearNum = 2;
            PlayerPrefs.SetInt("MissionClearNum", missionClearNum);
        }
    }

    public void MiniMissonInfo()
    {
        string missionGradeText;

        if (missionGradeCount + 1 <= 5)
        {
            missionGradeText = StageManager.instance.StageGradeName[missionGradeCount + 1];
        }
        else
        {
            missionGradeText = StageManager.instance.StageGradeName[7] + " - " + (missionGradeCount + 1 - 5);
        }


        // Builds the hint text from the same grade label as MissionAgree plus the quest name for
        // the stage that UnitStage maps the mission to.
        CostManager.instance.TextInfoScreen(missionGradeText + " " + TranslationManager.instance.stageQuestName[UnitStage()] + TranslationManager.instance.textInfo[28]); 
    }

    /// <summary>
    /// Maps missionId + 1 (1 to 26) to a stage index from 1 to 10. Each id appears in exactly one
    /// group, so 0 comes back only for ids outside that range. For example, missionId 17 gives 18,
    /// which gives stage 2.
    /// </summary>
    public int UnitStage()
    {
        int stageIndex = 0;

        if (missionId + 1 == 1 || missionId + 1 == 2)
        {
            stageIndex = 1;
        }

        if (missionId + 1 == 3 || missionId + 1 == 18)
        {
            stageIndex = 2;
        }

        if (missionId + 1 == 4 || missionId + 1 == 19)
        {
            stageIndex = 3;
        }

        if (missionId + 1 == 5 || missionId + 1 == 20)
        {
            stageIndex = 4;
        }

        if (missionId + 1 == 6 || missionId + 1 == 7 || missionId + 1 == 21)
        {
            stageIndex = 5;
        }

        if (missionId + 1 == 8 || missionId + 1 == 9 || missionId + 1 == 22)
        {
            stageIndex = 6;
        }

        if (missionId + 1 == 10 || missionId + 1 == 11 || missionId + 1 == 23)
        {
            stageIndex = 7;
        }

        if (missionId + 1 == 12 || missionId + 1 == 13 || missionId + 1 == 24)
        {
            stageIndex = 8;
        }

        if (missionId + 1 == 14 || missionId + 1 == 15 || missionId + 1 == 25)
        {
            stageIndex = 9;
        }

        // Only this last check has an else branch. Both branches return stageIndex, so earlier
        // matches are kept.
        if (missionId + 1 == 16 || missionId + 1 == 17 || missionId + 1 == 26)
        {
            stageIndex = 10;
        }

        else
        {
            return stageIndex;
        }

        return stageIndex;
    }

    public void MissionClearOpen()
    {
        missionClearButton.SetActive(true);
        // Reward is 20 + missionId + 20 × grade; missionId 5 at grade 1 shows 45. It must match
        // the amount paid in MissionClearReward.
        missionClearReward.text = (20 + (missionId) + (missionGradeCount * 20)).ToString();
    }

    public void MissionClearReward()
    {
        missionClearButton.SetActive(false);

        // Paid before missionId is incremented, so the amount matches the value shown by
        // MissionClearOpen.
        CostManager.instance.AddToDia(20 + (missionId) + (missionGradeCount * 20));

        curCount = 0;
        PlayerPrefs.SetInt("MissioncurCount", curCount);

        missionClearNum = 0;
        PlayerPrefs.SetInt("MissionClearNum", missionClearNum);

        miniMission.SetActive(false);

        missionId++;

        // Missions 0 to 25 make up one grade. Finishing 25 brings the id to 26, which wraps it to
        // 0 and raises the grade.
        if(missionId >= 26)
        {
            missionGradeCount++;

            missionId = 0;

        }
        PlayerPrefs.SetInt("MissionGradeCount", missionGradeCount);


        PlayerPrefs.SetInt("MissionId", missionId);

        // After half a second, MissionScreenOpen sees missionClearNum 0 and starts the next
        // mission dialog.
        StartCoroutine(MissionEnterOpen());
    }

    IEnumerator MissionEnterOpen()
    {
        yield return new WaitForSeconds(0.5f);
        MissionScreenOpen();

    }

    /// <summary>
    /// Called with the id and grade of something the player just handled. Ids 9 and 10, and ids 11
    /// and 12, are swapped before comparing, so a report of 9 counts toward missionId 10. Progress
    /// counts only at stage 2 with a matching id and grade.
    /// </summary>
    public void MissonCheck(int curid, int curGrade)
    {
        if(curid == 9)
        {
            curid = 10;
        }

        else if(curid == 10)
        {
            curid = 9;
        }

        else if(curid == 11)
        {
            curid = 12;
        }

        else if(curid == 12)
        {
            curid = 11;
        }

        

        if (gameStartAlready == 2)
        {
            if(curid == missionId && curGrade == missionGradeCount) // 미션 체크되는 대목 
            { 
               
                // Stops counting once the target is reached, so later matching reports leave
                // curCount at MissionCount.
                if (curCount < MissionCount)
                {
                    curCount++;
                    missionSlot.text = curCount + " / " + MissionCount;
                    PlayerPrefs.SetInt("MissioncurCount", curCount);
                    PlayerPrefs.SetInt("MissionGradeCount", missionGradeCount);
                    newButton.SetActive(false);

                    // Same finished-state switch as in MissionAgree, plus a one-time notice.
                    // Setting 2 makes MissionScreenOpen show the reward button.
                    if (curCount >= MissionCount)  // 미션 최대 수치도 달성하면
                    {
                        CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[12]); // 미션 달성 인포

                        missionSlot.text = TranslationManager.instance.missionSlot;
                        missionClearNum = 2;
                        PlayerPrefs.SetInt("MissionClearNum", missionClearNum);
                    }
                }
            }
        }
        
    }

}
