/*
 * Runs the hub NPCs. On Start it builds three chatter lists from the translation tables, hides the
 * speech bubbles and begins a loop that shows a random line from a random NPC. Button handlers
 * move the player to an NPC's point and then open a screen. If saved progress in PlayerPrefs is
 * below a threshold, they show a locked message for 3 seconds instead. The shared infoTextTuto
 * flag is set when a locked message appears; TextStart is ignored while it is set, and the next
 * TextStartTime run to finish clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NPCManager : MonoBehaviour
{
    #region NPC
    public GameObject nPC_Bongba;
    public GameObject nPC_lily;
    public GameObject nPC_boy;
    public GameObject nPC_blackCat;

    // 이동위치
    public Transform bongbaPoint;
    public Transform lilyPoint;
    public Transform boyPoint;
    #endregion

    /// <summary>
    /// Shown in Start while MissionClearNum is 0 and hidden when the mission screen opens.
    /// </summary>
    public GameObject newButton;                 // 미션 NEW 버튼

    public GameObject redPortal;                 // 레드 포탈

    #region 텍스트
    /// <summary>
    /// Start appends lines to these lists after any entries they already hold.
    /// </summary>
    public List<string> nPC_BongbaText = new List<string>();
    public List<string> nPC_lilyText = new List<string>();
    public List<string> nPC_boyText = new List<string>();
    /// <summary>
    /// Cached in Reseting; the handlers and coroutines below rely on them being set.
    /// </summary>
    private TextReceive nPC_BongbaTextReceive;
    private TextReceive nPC_lilyTextReceive;
    private TextReceive nPC_boyTextReceive;
    public Text BossLevelSec;
    #endregion

    #region 포탈 UI 텍스트
    public Text portalText;
    public Text bossLevelText;
    public Text portalNameText;
    public Text nPC_BongbaNameText;
    public Text nPC_lilyNameText;
    public Text nPC_boyNameText;
    #endregion

    private int randomSec; 
    /// <summary>
    /// 0 means Bongba, 1 means lily and 2 means boy in TextStartTime.
    /// </summary>
    private int randomNpc;
    /// <summary>
    /// While this is true, TextStart starts no new bubble.
    /// </summary>
    private bool infoTextTuto;
    // Start is called before the first frame update
    void Start()
    {
        // The lists must be built before Reseting, whose first coroutine indexes them before it
        // reaches its first wait.
        NPC_BongbaTextList();   // 번거라 몽키 / 대사
        NPC_lilyTextList();     // 릴리 / 대사
        NPC_boyTextList();      // 소년 / 대사
        Reseting();

        redPortal.SetActive(false); // 레드 포탈 기본 비활성화
        // PlayerPrefs.GetInt returns 0 for a missing key, so a new save also shows the button.
        if (PlayerPrefs.GetInt("MissionClearNum") == 0) // 미션 NEW 버튼 활성화
        {
            newButton.SetActive(true);
        }
        // 텍스트 다국어 적용
        bossLevelText.text = TranslationManager.instance.bossLevelText;
        portalNameText.text = TranslationManager.instance.portalNameText;
        nPC_BongbaNameText.text = TranslationManager.instance.nPC_BongbaNameText;
        nPC_lilyNameText.text = TranslationManager.instance.nPC_lilyNameText;
        nPC_boyNameText.text = TranslationManager.instance.nPC_boyNameText;

    }

    #region NPC 이벤트 (애니메이션&archPanel or gambleScreen On)
    public void MissonScreenOpen()       // 미션 NPC
    {       
        newButton.SetActive(false);     // 컨트롤러에 버튼 비활성화
        GameObject target = GameObject.FindWithTag("Player");
        // The player is sent to lily's point and the mission screen opens at once, without waiting
        // for the move to finish.
        target.GetComponent<PlayerFSM>().MoveTo(lilyPoint.position);     // 목적지로 이동
        TutorialManager.instance.MissionScreenOpen();
    }

    public void GambleScreenOpen()      // 강화 확률 올리기
    {      
        GameObject target = GameObject.FindWithTag("Player");
        target.GetComponent<PlayerFSM>().MoveTo(bongbaPoint.position);
        // "MainLevel" + 0 forms the key "MainLevel0"; the screen opens at level 20 or above, or
        // when RebirthCount is at least 2.
        if (PlayerPrefs.GetInt("MainLevel" + 0) >= 20)
        {
            UIManager.instance.GambleScreenOpen();          
        }
        else if (PlayerPrefs.GetInt("RebirthCount") > 1)
        {
            UIManager.instance.GambleScreenOpen();          
        }
        else
        {
            infoTextTuto = true;
            nPC_BongbaTextReceive.dialogue.SetActive(true);
            // Index 7 is left out of Bongba's chatter list, so this line appears only here.
            nPC_BongbaTextReceive.dialogueText.text = TranslationManager.instance.NPC_BongbaTextList[7];
            // Hides the bubble 3 seconds later.
            StartCoroutine(RedPortalTextStartTime());

        }
    }

    public void MixScreenOpen()         // 조합
    {
        UIManager.instance.MixBoxScreenOpen();
    }

    public void BossStageScreenOpen()   // 다음 스테이지 목록
    {
    }
    
    public void BossLevelOpen()         // 보스 도감
    {
        // Hands off to BossLevelManager's open method.
        BossLevelManager.instance.BossLevelOpen();
    }

    public void RedPortalOpen()         // 레드 포탈
    {
        GameObject target = GameObject.FindWithTag("Player");
        target.GetComponent<PlayerFSM>().MoveTo(boyPoint.position);
        // The portal opens at MainLevel0 30 or above, or when StageGradeLimit is at least 2.
        if (PlayerPrefs.GetInt("MainLevel" + 0) >= 30)
        {
            redPortal.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StageGradeLimit") > 1)
        {
            redPortal.SetActive(true);

        }
        else
        {
            infoTextTuto = true;
            nPC_boyTextReceive.dialogue.SetActive(true);
            // Index 9 is left out of the boy's chatter list, so this line appears only here.
            nPC_boyTextReceive.dialogueText.text = TranslationManager.instance.NPC_boyTextList[9];
            StartCoroutine(RedPortalTextStartTime());

        }
    }    

    #endregion
    /// <summary>
    /// RedPortalOpen, GambleScreenOpen
    /// </summary>
    IEnumerator RedPortalTextStartTime()
    {       
        // After 3 seconds it hides the boy's and Bongba's bubbles, whichever one was shown, which
        // also ends any chatter those two are showing.
        yield return new WaitForSeconds(3f);
        nPC_boyTextReceive.dialogue.SetActive(false);
        nPC_BongbaTextReceive.dialogue.SetActive(false);
    }

    #region NPC 텍스트 채팅창 시간 및 활성화
    /// <summary>
    /// Each call starts another repeating TextStartTime loop next to any that is already running.
    /// </summary>
    public void Reseting()
    {
        nPC_BongbaTextReceive = nPC_Bongba.gameObject.GetComponent<TextReceive>();  // 가챠 . 텍스트
        nPC_lilyTextReceive = nPC_lily.gameObject.GetComponent<TextReceive>();      // 캐릭터 UI 텍스트
        nPC_boyTextReceive = nPC_boy.gameObject.GetComponent<TextReceive>();        // 레드 포탈 NPC

        // 텍스트 창을 비활성화 한다.
        nPC_BongbaTextReceive.dialogue.SetActive(false);
        nPC_lilyTextReceive.dialogue.SetActive(false);
        nPC_boyTextReceive.dialogue.SetActive(false);
        // 텍스트 3가지 케이스를 릴리,번거라,소년 랜덤으로 시전한다
        randomNpc = Random.Range(0, 3);
        // 텍스트 시간. _ 첫 시작
        StartCoroutine(TextStartTime(randomNpc, false));
    }

    /// <summary>
    /// Shows one bubble for 5 seconds without repeating, unless a locked message has set
    /// infoTextTuto.
    /// </summary>
    public void TextStart(int randomNpc)
    {
        if (!infoTextTuto)
        {
            StartCoroutine(TextStartTime(randomNpc, true));
        }
    }

    /// <summary>
    /// One cycle shows a bubble for 5 seconds, picks the next NPC and waits 4 more seconds, so a
    /// looping run speaks every 9 seconds. The randomNpc parameter hides the field of the same
    /// name. Values other than 0 to 2 show nothing but still wait.
    /// </summary>
    IEnumerator TextStartTime(int randomNpc, bool texting)
    {
        if (randomNpc == 0) // 번거라
        {
            // The integer Random.Range excludes its upper bound, so with 9 Bongba lines the index
            // is 0 to 8.
            int randomText = Random.Range(0, nPC_BongbaText.Count);         // 텍스트 중 하나를 랜덤으로 출력
            nPC_BongbaTextReceive.dialogue.SetActive(true);                 // 텍스트 활성화
            nPC_BongbaTextReceive.dialogueText.text = nPC_BongbaText[randomText];   // 텍스트 전달
        }
        if (randomNpc == 1) // 릴리
        {
            int randomText = Random.Range(0, nPC_lilyText.Count);         // 텍스트 중 하나를 랜덤으로 출력
            nPC_lilyTextReceive.dialogue.SetActive(true);                 // 텍스트 활성화
            nPC_lilyTextReceive.dialogueText.text = nPC_lilyText[randomText];   // 텍스트 전달
        }
        if (randomNpc == 2) // 소년
        {
            int randomText = Random.Range(0, nPC_boyText.Count);         // 텍스트 중 하나를 랜덤으로 출력
            nPC_boyTextReceive.dialogue.SetActive(true);                 // 텍스트 활성화
            nPC_boyTextReceive.dialogueText.text = nPC_boyText[randomText];   // 텍스트 전달
        }

        // 5초 후 텍스트 비활성화
        yield return new WaitForSeconds(5f);
        if (randomNpc == 0) // 번거라
        {
            nPC_BongbaTextReceive.dialogue.SetActive(false);           // 텍스트 비활성화
        }
        if (randomNpc == 1) // 릴리
        {
            nPC_lilyTextReceive.dialogue.SetActive(false);             // 텍스트 비활성화
        }
        if (randomNpc == 2) // 소년
        {
            nPC_boyTextReceive.dialogue.SetActive(false);              // 텍스트 비활성화
        }

        // Assigns the parameter, not the field, and only feeds the next looping run.
        randomNpc = Random.Range(0, 3);                                // 랜덤 캐릭터 결정
        yield return new WaitForSeconds(4f);    // 4초 후 다시 StartCoroutine
        // One-shot runs from TextStart end here, so only the loop begun by Reseting keeps going.
        if (!texting)
        {
            StartCoroutine(TextStartTime(randomNpc, false));           // 흐름 다시 돌리기
        }
        // Whichever run finishes next clears the flag, even if the locked message appeared less
        // than 9 seconds earlier.
        infoTextTuto = false;
    }

    // 번거라 몽키 / 대사 리스트
    private void NPC_BongbaTextList()
    {
        // Takes indices 0 to 6, 8 and 9, skipping index 7.
        nPC_BongbaText.Add(TranslationManager.instance.NPC_BongbaTextList[0]);
        nPC_BongbaText.Add(TranslationManager.instance.NPC_BongbaTextList[1]);
        nPC_BongbaText.Add(TranslationManager.instance.NPC_BongbaTextList[2]);
        nPC_BongbaText.Add(TranslationManager.instance.NPC_BongbaTextList[3]);
        nPC_BongbaText.Add(TranslationManager.instance.NPC_BongbaTextList[4]);
        nPC_BongbaText.Add(TranslationManager.instance.NPC_BongbaTextList[5]);
        nPC_BongbaText.Add(TranslationManager.instance.NPC_BongbaTextList[6]);
        nPC_BongbaText.Add(TranslationManager.instance.NPC_BongbaTextList[8]);
        nPC_BongbaText.Add(TranslationManager.instance.NPC_BongbaTextList[9]);
    }
    // 릴리/캐릭터 UI 텍스트
    private void NPC_lilyTextList()
    {
        // Takes all of indices 0 to 9.
        nPC_lilyText.Add(TranslationManager.instance.NPC_lilyTextList[0]);
        nPC_lilyText.Add(TranslationManager.instance.NPC_lilyTextList[1]);
        nPC_lilyText.Add(TranslationManager.instance.NPC_lilyTextList[2]);
        nPC_lilyText.Add(TranslationManager.instance.NPC_lilyTextList[3]);
        nPC_lilyText.Add(TranslationManager.instance.NPC_lilyTextList[4]);
        nPC_lilyText.Add(TranslationManager.instance.NPC_lilyTextList[5]);
        nPC_lilyText.Add(TranslationManager.instance.NPC_lilyTextList[6]);
        nPC_lilyText.Add(TranslationManager.instance.NPC_lilyTextList[7]);
        nPC_lilyText.Add(TranslationManager.instance.NPC_lilyTextList[8]);
        nPC_lilyText.Add(TranslationManager.instance.NPC_lilyTextList[9]);
    }
    // 소년 / 대사
    private void NPC_boyTextList()
    {
        // Takes indices 0 and 3 to 8, skipping 1, 2 and 9.
        nPC_boyText.Add(TranslationManager.instance.NPC_boyTextList[0]);
        nPC_boyText.Add(TranslationManager.instance.NPC_boyTextList[3]);
        nPC_boyText.Add(TranslationManager.instance.NPC_boyTextList[4]);
        nPC_boyText.Add(TranslationManager.instance.NPC_boyTextList[5]);
        nPC_boyText.Add(TranslationManager.instance.NPC_boyTextList[6]);
        nPC_boyText.Add(TranslationManager.instance.NPC_boyTextList[7]);
        nPC_boyText.Add(TranslationManager.instance.NPC_boyTextList[8]);
    }
    #endregion
}
