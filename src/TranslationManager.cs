/*
 * Holds the game's interface wording in three languages and writes it into scene labels at
 * startup. Start reads the saved language number from PlayerPrefs, allocates every string array at
 * a fixed size, then calls InItTrans. InItTrans picks one of three blocks (0 Korean, 1 English, 2
 * Japanese) and fills each linked Text label and each array slot for that language. The public
 * arrays and plain strings are reachable through the static instance and hold nothing until Start
 * has run. A language change is staged by ReStartTranNum and applied by ReStartGame, which saves
 * the number and reloads the Start scene so the whole sequence runs again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The public Text fields must be linked to scene labels before Start runs. InItTrans writes them
/// one after another without null checks, so the first unlinked Text throws a
/// NullReferenceException and skips every assignment after it in that language block. The string
/// and string[] fields are filled in code and need no linking in the Inspector.
/// </summary>
public class TranslationManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to reach Awake. Later instances leave it unchanged and are not
    /// removed here. A second copy still runs Start and fills its own labels, but it is not the
    /// object reached through this field.
    /// </summary>
    public static TranslationManager instance;

    /// <summary>
    /// Language number read from PlayerPrefs in Start: 0 selects the Korean block, 1 English, 2
    /// Japanese. Any other value matches no block. In that case the arrays stay full of nulls and
    /// the labels keep whatever text the scene gave them.
    /// </summary>
    public int curTrans;

    /// <summary>
    /// Eight upgrade headings. Index 0 is the character title, 1 to 5 name its MP, MP recovery, HP
    /// recovery, attack speed and move speed, and 6 and 7 name the soul summon cap and summon
    /// duration. Start reallocates the array, so any values set in the Inspector are discarded.
    /// </summary>
    public string[] mainName;
    public Text mainLevelName;

    public Text mainManaName;
    public Text mainManaCur;
    public Text mainManaReName;
    public Text mainManaReCur;

    public Text mainHpReName;
    public Text mainHpReCur;

    public Text mainAttSpeedName;
    public Text mainAttSpeedCur;

    public Text mainMoveSpeedName;
    public Text mainMoveSpeedCur;

    public Text summonTimeName;
    public Text summonTimeCur;

    /// <summary>
    /// Unit display names in 57 slots, indexed by unit number. Slot 0 is set to an empty string and
    /// slots 1 to 56 each get a name. After InItTrans runs for languages 0 to 2, every index from 0
    /// to 56 yields a non-null string.
    /// </summary>
    public string[] unitName;

    /// <summary>
    /// Labels of the confirm dialog for adding a member slot: the question, the confirm button and
    /// the cancel button.
    /// </summary>
    public Text upgradeSlotScript;
    public Text upgradeSlotUp;
    public Text upgradeSlotCancle;

    /// <summary>
    /// Labels for removing a unit from the member slots: the button caption, a question, a warning
    /// that the removed unit disappears, then the cancel and confirm buttons.
    /// </summary>
    public Text upgradeABOut;
    public Text upgradeOutScript01;
    public Text upgradeOutScript02;
    public Text upgradeOutScript03;
    public Text upgradeOutScript04;

    /// <summary>
    /// Same three-label layout as the member slot dialog, used for adding a bag slot.
    /// </summary>
    public Text bagSlotScript;
    public Text bagSlotUp;
    public Text bagSlotCancle;

    /// <summary>
    /// Captions of the two actions offered on a bag entry: move it into the members, or sell it.
    /// </summary>
    public Text bagABAdd;
    public Text bagABSell;

    /// <summary>
    /// Bonus stat captions. Index 0 is a section heading rather than a stat, so the stat names run
    /// from index 1 to 5: attack, HP, recovery, attack speed and move speed.
    /// </summary>
    public string[] unitAB;

    /// <summary>
    /// Heading, question and four sell buttons of the bulk sale panel. In each language all four
    /// buttons receive the same word.
    /// </summary>
    public Text massSell;
    public Text massSellScript;
    public Text massSellSell01;
    public Text massSellSell02;
    public Text massSellSell03;
    public Text massSellSell04;

    /// <summary>
    /// Title, help line, probability caption and action button of the merge box. Its help line says
    /// that only monsters of the same type and grade can be combined.
    /// </summary>
    public Text mixBoxName;
    public Text mixBoxScript;
    public Text mixBoxProbability;
    public Text mixBoxMix;
    

    /// <summary>
    /// Three parallel arrays of 15 entries indexed by skill number: the name, the long description,
    /// and the caption shown beside the skill's value. A change in one array must keep the same
    /// index in the other two, or the name and description will describe different skills.
    /// </summary>
    public string[] skillName;
    public string[] skillDescription;
    public string[] skillSubDescript;

    /// <summary>
    /// Texts of the skill replacement dialog. They include a hint to lock the skills the player
    /// wants to keep.
    /// </summary>
    public Text skillResetDescription;
    public Text skillResetDescription02;
    public Text skillReset;
    public Text skillCancle;

    /// <summary>
    /// Ten quest lines, each with its target count written into the string itself. If a goal count
    /// changes, all three language blocks must be edited so the displayed number still matches.
    /// </summary>
    public string[] questDescription;

    /// <summary>
    /// Hall of fame panel texts. They say how a monster gets registered there and that its base
    /// stats can be raised permanently.
    /// </summary>
    public Text collectionDescription;
    public Text collectionplusDes;

    /// <summary>
    /// Quit dialog: the question, a second promotional line, and the exit and cancel buttons.
    /// </summary>
    public Text exitDescription;
    public Text exitDescription01;
    public Text exit;
    public Text exitCancle;

    /// <summary>
    /// stageName holds the town at index 0, then three numbered stages per area. stageQuestName
    /// holds the bare area names, one per area. stageEnter is a plain string for the enter caption,
    /// not a linked label.
    /// </summary>
    public string[] stageName;
    public string stageEnter;
    public string[] stageQuestName;

    public Text gambleDescription;
    public Text gambleResetText;

    /// <summary>
    /// Opens with a possessive ending and no noun, so it reads only as a suffix placed after a
    /// name. Korean and Japanese add it with no space; the English form begins with an apostrophe.
    /// </summary>
    public string miniText;
    /// <summary>
    /// Result message for a successful grade raise, plus a note that the upgraded summon is stored
    /// in the bag.
    /// </summary>
    public Text tierUpDescription01;
    public Text tierUpDescription02;

    /// <summary>
    /// Treasure chest offer with a claim button, a line giving a daily limit of 25, and cancel. The
    /// 01 set below is the same offer without the limit line.
    /// </summary>
    public Text eventChestDescription;
    public Text eventChestADDescription;
    public Text eventChestADDescription01;
    public Text eventChestCancle;

    public Text eventChest01Description;
    public Text eventChest01ADDescription;
    public Text eventChest01Cancle;

    /// <summary>
    /// Boss challenge entry panel: the description, the challenge title, the reward caption and the
    /// enter button.
    /// </summary>
    public Text bossLevelDescription;
    public Text bossLevelDescription01;
    public Text bossLevelDescription02;
    public Text bossLevelEnter;

    /// <summary>
    /// Boss victory panel. Its third line says the boss challenge level goes up, and it ends with a
    /// reward button.
    /// </summary>
    public Text bossLevelClearDescription01;
    public Text bossLevelClearDescription02;
    public Text bossLevelClearDescription03;
    public Text bossLevelClearEnter;

    /// <summary>
    /// Stage boss clear panel. Description02 begins with the word for seconds, so a countdown shown
    /// before it completes the sentence. The only button here is cancel, which keeps play on the
    /// current stage.
    /// </summary>
    public Text stageLevelClearDescription01;
    public Text stageLevelClearDescription02;
    public Text stageLevelClearDescription03;
    public Text stageLevelClearEnter;

    /// <summary>
    /// This dialog and the sell dialog below are separate label sets that receive identical wording
    /// in every language.
    /// </summary>
    public Text tierSellDescription;
    public Text tierSellSell;
    public Text tierSellCancle;

    public Text sellDescription;
    public Text sellSell;
    public Text sellCancle;

    /// <summary>
    /// Mission complete popup: the title, a line of dialogue and the reward button.
    /// </summary>
    public Text missionDescription;
    public Text missionDescription01;
    public Text missionReward;

    /// <summary>
    /// Shop panel texts follow from here: the summon bonus, the gold exchange, the one-time pack
    /// and four diamond packs, each with a name, a description and, for some, an avatar bonus line.
    /// </summary>
    public Text summonBonusName;
    public Text summonBonusScript;
    public Text summonBonusADDescription;

    public Text addGoldName;
    public Text addGoldScript;

    public Text oneChanceName;
    public Text oneChanceScript;
    public Text oneChanceArvatar;

    public Text dia100Name;
    public Text dia100Descript;

    public Text dia1000Name;
    public Text dia1000Descript;
    public Text dia1000Arvatar;

    public Text dia4000Name;
    public Text dia4000Descript;
    public Text dia4000Arvatar;

    public Text dia10000Name;
    public Text dia10000Descript;

    /// <summary>
    /// textInfo is a pool of short notices chosen by index. Slots 0 to 29 are filled in each
    /// language, and slot 30 of the 31 allocated stays null. missionSlot opens with a space so it
    /// can sit directly after other text.
    /// </summary>
    public string[] textInfo;
    public string missionSlot;

    /// <summary>
    /// Avatar picker labels: two identical headings and four outfit names, in the same order as
    /// pc_avatarTextList.
    /// </summary>
    public Text avatarSelect01;
    public Text avatarSelect02;
    public Text avatar01;
    public Text avatar02;
    public Text avatar03;
    public Text avatar04;

    /// <summary>
    /// Boss level reset confirm: the question, the reset button and the cancel button.
    /// </summary>
    public Text BossReset01;
    public Text BossReset02;
    public Text BossReset03;

    /// <summary>
    /// Rebirth panel listing three effects: the level reset, higher base stats and one extra member
    /// slot, with the action button.
    /// </summary>
    public Text birthTitle;
    public Text birthDescription01;
    public Text birthDescription02;
    public Text birthDescription03;
    public Text birthButtonText;

    /// <summary>
    /// Second rebirth confirm. It warns that the character level will be reset before the player
    /// agrees.
    /// </summary>
    public Text birthREDescription01;
    public Text birthREDescription02;
    public Text birthREAgree;
    public Text birthRECancle;

    public Text ReviewDescription01;
    public Text ReviewAgree;

    /// <summary>
    /// Shown when the skill list is empty. Its text contains a line break and points the player to
    /// the reset button above.
    /// </summary>
    public Text skillResetInfoText;

    public Text L_SelectDescription01;
    public Text L_SelecAgree;
    public Text L_SelecCancle;

    /// <summary>
    /// Plain strings rather than labels, for the endless dungeon, the portal and three villager
    /// names. Whatever displays them must read them after Start.
    /// </summary>
    public string bossLevelText;
    public string portalNameText;
    public string nPC_BongbaNameText;
    public string nPC_lilyNameText;
    public string nPC_boyNameText;

    public Text missonAgree;
    /// <summary>
    /// NotEnoughCostInfo has 21 slots with 0 to 13 written. Each villager list has 20 slots with 0
    /// to 10 written and slot 10 empty. pc_avatarTextList has 5 slots with 0 to 3 written, and
    /// tutoText has 24 slots, all written. Every slot not written stays null.
    /// </summary>
    public string[] NotEnoughCostInfo;
    public string[] NPC_BongbaTextList;
    public string[] NPC_lilyTextList;
    public string[] NPC_boyTextList;
    public string[] pc_avatarTextList;
    public string[] tutoText;

    /// <summary>
    /// Language picked in the menu but not yet applied. It is private and starts at 0 in each new
    /// instance, and only ReStartGame stores it.
    /// </summary>
    private int curTransNum;
    /// <summary>
    /// Awake runs before any Start in the scene, so this reference exists before this object or any
    /// other object's Start uses it. Unity's overloaded == treats a destroyed object as null. If
    /// the old instance was destroyed by a scene load, the new one takes its place here.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {           
            instance = this;
        }
    }
    /// <summary>
    /// The language work happens in Start rather than Awake. A script that reads these arrays from
    /// its own Awake therefore finds them null, or still holding Inspector values.
    /// </summary>
    void Start()
    {
        // GetInt returns 0 when the key has never been saved, so the first launch uses the Korean
        // block.
        curTrans = PlayerPrefs.GetInt("TransNum");
        // Each size must exceed the highest index any language block writes: 56 for unitName, 30
        // for stageName and 23 for tutoText. Allocating here discards Inspector values and leaves
        // unwritten slots null. A size that is too small throws IndexOutOfRangeException partway
        // through InItTrans and leaves every later assignment unset.
        unitName = new string[57];
        mainName = new string[8];
        unitAB = new string[6];
        skillName = new string[15];
        skillDescription = new string[15];
        skillSubDescript = new string[15];
        questDescription = new string[10];
        stageName = new string[31];
        stageQuestName = new string[31];
        textInfo = new string[31];
        NotEnoughCostInfo = new string[21];
        NPC_BongbaTextList = new string[20];
        NPC_lilyTextList = new string[20];
        NPC_boyTextList = new string[20];
        pc_avatarTextList = new string[5];
        tutoText = new string[24];

        // Must follow the allocations, because InItTrans stores into the arrays by index.
        InItTrans();
    }
    //언어설정
    public void ReStartTranNum(int Num)
    {
        // Only records the choice and asks UIManager to open the confirmation screen. Nothing is
        // saved or redrawn until ReStartGame runs, and a second call before confirming just
        // replaces the pending number.
        curTransNum = Num;
        UIManager.instance.L_SelectReCheckScreenOpen();
    }
    /// <summary>
    /// Saves the pending number under the key Start reads, then loads the Start scene so Start and
    /// InItTrans run again with the new value. If ReStartTranNum was never called on this instance,
    /// the pending number is still 0 and Korean is saved.
    /// </summary>
    public void ReStartGame()
    {
        // Written before the scene load because the next Start reads this key to choose the
        // language block.
        PlayerPrefs.SetInt("TransNum", curTransNum);
        SceneManager.LoadScene("Start");
    }
    //언어////////////////
    public void InItTrans()
    {
        // The three language blocks are separate ifs, but only one matches because nothing inside
        // them changes curTrans. Every block writes the same fields and slots. Setting curTrans
        // and calling InItTrans again replaces all of them in place, while any string another
        // script copied earlier keeps its old text.
        if (curTrans == 0)
        {
            //한글
            mainName[0] = "네크로맨서";
            // The index order here must match the other two blocks. A heading moved in only one
            // language would show another upgrade's title in that language.
            mainName[1] = "네크로맨서 마나량 증가";
            mainName[2] = "네크로맨서 마나회복력 증가";
            mainName[3] = "네크로맨서 체력회복력 증가";
            mainName[4] = "네크로맨서 공격속도 증가";
            mainName[5] = "네크로맨서 이동속도 증가";
            mainName[6] = "영혼소환 최대수 증가";
            mainName[7] = "영혼소환 지속시간 증가";

            // Captions for the current-value lines. The two Korean recovery captions end with a
            // space, and the English set ends every caption with a space, so text placed after
            // them does not run into the word.
            mainManaCur.text = "현재 MP량";
            mainManaReCur.text = "초당 회복 ";
            mainHpReCur.text = "5초당 회복 ";
            mainAttSpeedCur.text = "공격속도";
            mainMoveSpeedCur.text = "이동속도";
            summonTimeCur.text = "현재 쿨타임";

            // Member slot purchase dialog. The same confirm and cancel words are reused by the bag
            // slot dialog further down.
            upgradeSlotScript.text = "맴버 슬롯을 추가하시겠습니까?";
            upgradeSlotUp.text = "늘리기";
            upgradeSlotCancle.text = "취소";

            // The exclude button and its confirm both take a word meaning remove, with a warning
            // line that the removed member disappears.
            upgradeABOut.text = "제외";
            upgradeOutScript01.text = "정말 맴버에서 제외하시겠습니까?";
            upgradeOutScript02.text = "(제외된 맴버는 사라집니다.)";
            upgradeOutScript03.text = "취소";
            upgradeOutScript04.text = "해제";

            bagSlotScript.text = "가방 슬롯을 추가하시겠습니까?";
            bagSlotUp.text = "늘리기";
            bagSlotCancle.text = "취소";

            bagABAdd.text = "맴버 추가";
            bagABSell.text = "팔기";

            // Index 0 is the section heading, so the first real stat caption is at index 1.
            unitAB[0] = "추가 능력치";
            unitAB[1] = "추가 공격력";
            unitAB[2] = "추가 체력";
            unitAB[3] = "추가 회복력";
            unitAB[4] = "추가 공격속도";
            unitAB[5] = "추가 이동속도";

            // Unit number 0 gets an empty name, so a lookup with 0 yields an empty label rather
            // than null.
            unitName[0] = string.Empty;
            unitName[1] = "다람쥐";
            unitName[2] = "토끼";
            unitName[3] = "고양이";
            unitName[4] = "슬라임";
            unitName[5] = "드워프소녀";
            unitName[6] = "스켈레톤";
            unitName[7] = "박쥐";
            unitName[8] = "미라";
            unitName[9] = "전갈";
            unitName[10] = "유령";
            unitName[11] = "망령";
            unitName[12] = "얼음요정";
            unitName[13] = "빅풋";
            unitName[14] = "각시";
            unitName[15] = "무사";
            unitName[16] = "무녀";
            unitName[17] = "가디언";
            unitName[18] = "여우";
            unitName[19] = "서큐버스";
            unitName[20] = "거인";
            unitName[21] = "해골대장";
            unitName[22] = "아누비스";
            unitName[23] = "드라큘라";
            unitName[24] = "나이트메어";
            unitName[25] = "치우";
            unitName[26] = "발키리";
            unitName[27] = "검은고양이";
            // Names at 28 to 30 match the village characters named later through
            // nPC_BongbaNameText, nPC_lilyNameText and nPC_boyNameText.
            unitName[28] = "봉바";
            unitName[29] = "검은마녀릴리";
            unitName[30] = "소꿉친구로이";
            unitName[31] = "제우스";
            unitName[32] = "오딘";
            unitName[33] = "오시리스";
            unitName[34] = "환인";
            unitName[35] = "가이아";
            unitName[36] = "프레이아";
            unitName[37] = "이시스";
            unitName[38] = "마고";
            unitName[39] = "쉐도우";
            unitName[40] = "좀비";
            unitName[41] = "마리오네트";
            unitName[42] = "리치";
            unitName[43] = "드래곤";
            unitName[44] = "루시퍼";
            unitName[45] = "검사";
            unitName[46] = "창병";
            unitName[47] = "용병";
            unitName[48] = "창기사";
            unitName[49] = "붉은기사";
            unitName[50] = "황금기사";
            unitName[51] = "흑기사";
            // Indices 45 to 56 are soldier and knight types. The last five, 52 to 56, are
            // legendary forms.
            unitName[52] = "전설의흑기사";
            unitName[53] = "전설의마법사";
            unitName[54] = "전설의용병";
            unitName[55] = "전설의청기사";
            unitName[56] = "전설의백기사";

            // Bulk sale heading and question, then the same word written to all four sell buttons.
            massSell.text = "대량 판매";
            massSellScript.text = "대량 판매하시겠습니까?";
            massSellSell01.text = "판 매";
            massSellSell02.text = "판 매";
            massSellSell03.text = "판 매";
            massSellSell04.text = "판 매";

            mixBoxName.text = "합성상자";
            mixBoxScript.text = "등급과 종류가 같은 몬스터끼리 합성할수 있습니다.";
            mixBoxProbability.text = "성공 확률";
            mixBoxMix.text = "합 성";

            // Names at 13 and 14 repeat those at 5 and 7. Only the description, which carries the
            // passive tag, tells the timed buff from the passive one.
            skillName[0] = "유령기사소환";
            skillName[1] = "버블탄";
            skillName[2] = "눈보라";
            skillName[3] = "벼락";
            skillName[4] = "유성";
            skillName[5] = "공격력 향상";
            skillName[6] = "공격속도 향상";
            skillName[7] = "체력 향상";
            skillName[8] = "랜덤 힐";
            skillName[9] = "전체 힐";
            skillName[10] = "이동속도 향상";
            skillName[11] = "회복속도 향상";
            skillName[12] = "스킬 쿨타임";
            skillName[13] = "공격력 향상";
            skillName[14] = "체력 향상";

            // Indices 5 to 7 state a one-minute duration in their text, and 10 to 14 open with a
            // passive tag. This text is not tied to any duration value kept elsewhere.
            skillDescription[0] = "일정시간 동안 유령기사를 소환합니다.";
            skillDescription[1] = "폭발하는 거품을 소환합니다.";
            skillDescription[2] = "일정시간 동안 눈보라를 소환합니다.";
            skillDescription[3] = "일정시간 동안 벼락을 소환합니다.";
            skillDescription[4] = "일정시간 동안 유성을 소환합니다.";
            skillDescription[5] = "1분 동안 소환수 전원의 공격력이 향상됩니다.";
            skillDescription[6] = "1분 동안 소환수 전원의 공격 속도가 향상됩니다.";
            skillDescription[7] = "1분 동안 소환수 전원의 체력이 향상됩니다.";
            skillDescription[8] = "소환수의 체력을 랜덤으로 회복합니다.";
            skillDescription[9] = "소환수 전원의 체력을 즉시 회복합니다.";
            skillDescription[10] = "[패시브] 소환수 전원의 이동속도를 향상합니다.";
            skillDescription[11] = "[패시브] 소환수 전원의 체력을 지속적으로 회복합니다.";
            skillDescription[12] = "[패시브] 스킬 재사용 대기시간을 줄여줍니다.";
            skillDescription[13] = "[패시브] 소환수 전원의 공격력이 향상됩니다.";
            skillDescription[14] = "[패시브] 소환수 전원의 체력이 향상됩니다.";

            // Caption shown next to each skill's number: damage for 0 to 4, the boosted stat for
            // the buffs, the heal amount for 8 and 9, and the time reduction for 12.
            skillSubDescript[0] = "데미지";
            skillSubDescript[1] = "데미지";
            skillSubDescript[2] = "데미지";
            skillSubDescript[3] = "데미지";
            skillSubDescript[4] = "데미지";
            skillSubDescript[5] = "추가 공격력";
            skillSubDescript[6] = "추가 공격속도";
            skillSubDescript[7] = "추가 체력";
            skillSubDescript[8] = "회복력";
            skillSubDescript[9] = "회복력";
            skillSubDescript[10] = "추가 이동속도";
            skillSubDescript[11] = "추가 회복속도";
            skillSubDescript[12] = "감소시간";
            skillSubDescript[13] = "추가 공격력";
            skillSubDescript[14] = "추가 체력";

            // Skill replacement confirm, with a second line recommending locks for skills worth
            // keeping.
            skillResetDescription.text = "스킬을 교체하시겠습니까?";
            skillResetDescription02.text = "필요한 스킬은 잠금 기능을 활용해보세요.";
            skillReset.text = "교체";
            skillCancle.text = "취소";

            // Quest order by index: kills, summons, member level ups, character upgrades, skill
            // refreshes, stage clears, merges, hall of fame upgrades and two play-time goals.
            questDescription[0] = "몬스터 300번 처치하기";
            questDescription[1] = "몬스터 300번 소환하기";
            questDescription[2] = "고정 맴버 레벨업 10회";
            questDescription[3] = "네크로맨서 업그레이드 5회";
            questDescription[4] = "스킬 갱신하기 5회";
            questDescription[5] = "스테이지 클리어 50회";
            questDescription[6] = "합성 성공 5회";
            questDescription[7] = "명예의 전당 업그레이드 5회";
            questDescription[8] = "플레이 시간 20분 달성";
            questDescription[9] = "플레이 시간 100분 달성";

            // The collection line names G grade as the one that registers a monster in the hall of
            // fame.
            collectionDescription.text = "G등급 몬스터를 획득하면 명예의 전당에 등록됩니다.";
            collectionplusDes.text = "몬스터가 가진 기본 능력치를 영구적으로 업그레이드 할수 있습니다.";
            // Quit dialog wording; the second line is a promotional message rather than part of
            // the question.
            exitDescription.text = "게임을 나가시겠습니까?";
            exitDescription01.text = "데빌에볼루션도 다운받아보세요!";
            exit.text = "나가기";
            exitCancle.text = "취소";

            // Area k, for k from 1 to 10, holds stages 3k-2 to 3k. For k = 3 that is indices 7, 8
            // and 9, all Slime Cave, and that area's bare name sits at stageQuestName[3].
            stageName[0] = "마을";
            stageName[1] = "남쪽 숲 - 1";
            stageName[2] = "남쪽 숲 - 2";
            stageName[3] = "남쪽 숲 - 3";
            stageName[4] = "토끼 평원 - 1";
            stageName[5] = "토끼 평원 - 2";
            stageName[6] = "토끼 평원 - 3";
            stageName[7] = "슬라임 동굴 - 1";
            stageName[8] = "슬라임 동굴 - 2";
            stageName[9] = "슬라임 동굴 - 3";
            stageName[10] = "오래된 숲 - 1";
            stageName[11] = "오래된 숲 - 2";
            stageName[12] = "오래된 숲 - 3";
            stageName[13] = "지하 감옥 - 1";
            stageName[14] = "지하 감옥 - 2";
            stageName[15] = "지하 감옥 - 3";
            stageName[16] = "붉은 사막 - 1";
            stageName[17] = "붉은 사막 - 2";
            stageName[18] = "붉은 사막 - 3";
            stageName[19] = "유령 저택 - 1";
            stageName[20] = "유령 저택 - 2";
            stageName[21] = "유령 저택 - 3";
            stageName[22] = "겨울 고원 - 1";
            stageName[23] = "겨울 고원 - 2";
            stageName[24] = "겨울 고원 - 3";
            stageName[25] = "무릉도원 - 1";
            stageName[26] = "무릉도원 - 2";
            stageName[27] = "무릉도원 - 3";
            stageName[28] = "황금 신전 - 1";
            stageName[29] = "황금 신전 - 2";
            stageName[30] = "황금 신전 - 3";
            // Only indices 0 to 10 are written, so 11 to 30 of this 31-slot array stay null.
            stageQuestName[0] = "마을";
            stageQuestName[1] = "남쪽 숲";
            stageQuestName[2] = "토끼 평원";
            stageQuestName[3] = "슬라임 동굴";
            stageQuestName[4] = "오래된 숲";
            stageQuestName[5] = "지하 감옥";
            stageQuestName[6] = "붉은 사막";
            stageQuestName[7] = "유령 저택";
            stageQuestName[8] = "겨울 고원";
            stageQuestName[9] = "무릉도원";
            stageQuestName[10] = "황금 신전";

            // stageEnter reaches the screen only through code that reads it, since it is not a
            // linked label.
            stageEnter = "입장";
            gambleDescription.text = "몬스터 상점에서는 다양한 몬스터를 바로 구매 할수 있습니다.";
            gambleResetText.text = "자동 갱신";

            // Ends in the word for essence with no leading space, so it attaches directly to the
            // name before it.
            miniText = "의 정수";
            tierUpDescription01.text = "등급강화에 성공하였습니다.";
            tierUpDescription02.text = "소환수는 가방에 보관됩니다.";

            // Both chest offers share the same title, claim word and cancel word. Only the first
            // one gets the daily limit line.
            eventChestDescription.text = "보물상자를 발견했다!";
            eventChestADDescription.text = "획득";
            eventChestADDescription01.text = "1일 25회 시청가능";
            eventChestCancle.text = "취소";

            eventChest01Description.text = "보물상자를 발견했다!";
            eventChest01ADDescription.text = "획득";
            eventChest01Cancle.text = "취소";

            // Boss challenge texts, with entry and result panels filled separately below.
            bossLevelDescription.text = "강력한 보스와 그의 부하들이 기다리고 있습니다.";
            bossLevelDescription01.text = "보스 도전";
            bossLevelDescription02.text = "보스처치시 보상";
            bossLevelEnter.text = "입장";

            bossLevelClearDescription01.text = "축하합니다!";
            bossLevelClearDescription02.text = "보스를 물리쳤습니다!";
            bossLevelClearDescription03.text = "보스 도전 레벨이 올라갑니다.";
            bossLevelClearEnter.text = "보상받기";

            stageLevelClearDescription01.text = "스테이지 보스를 물리쳤습니다!";
            // Begins with the word for seconds followed by the rest of the sentence. A number
            // displayed just before it supplies the countdown.
            stageLevelClearDescription02.text = "초후 다음 스테이지로 넘어갑니다.";
            stageLevelClearDescription03.text = "취소 시 현재 스테이지에서 계속 플레이 할수있습니다.";
            stageLevelClearEnter.text = "취소";

            // Tier sale and plain sale dialogs get identical wording here.
            tierSellDescription.text = "정말 판매하시겠습니까?";
            tierSellSell.text = "팔기";
            tierSellCancle.text = "취소";

            sellDescription.text = "정말 판매하시겠습니까?";
            sellSell.text = "팔기";
            sellCancle.text = "취소";

            // Mission success title, a short line from the quest giver, and the reward button.
            missionDescription.text = "미션 성공";
            missionDescription01.text = "용돈 받으렴.";
            missionReward.text = "보상받기";

            // The bonus text states 300 seconds and a one-grade rise. Like the quest counts, this
            // figure lives only in the string.
            summonBonusName.text = "소환 보너스";
            summonBonusScript.text = "300초 동안 몬스터 등급이 한등급 위로 나옵니다.";
            summonBonusADDescription.text = "1일 25회 시청가능";

            addGoldName.text = "추가 골드";
            addGoldScript.text = "다이아몬드를 골드로 교환합니다.";

            // One-time pack: its name, a line listing ad removal and 100 diamonds, and the bonus
            // outfit.
            oneChanceName.text = "한번만 구매";
            oneChanceScript.text = "광고 삭제, 다이아 100";
            oneChanceArvatar.text = "+ 검은 마녀";

            // Diamond pack labels. Each pack's name and its numeric description are written as
            // separate strings, so both must be changed together.
            dia100Name.text = "다이아몬드 100";
            dia100Descript.text = "100";

            dia1000Name.text = "다이아몬드 800";
            dia1000Descript.text = "800";
            dia1000Arvatar.text = "+ 붉은 로브";

            dia4000Name.text = "다이아몬드 3000";
            dia4000Descript.text = "3000";
            dia4000Arvatar.text = "+ 불사신";

            dia10000Name.text = "다이아몬드 10000";
            dia10000Descript.text = "10000";

            // Boss level reset confirm.
            BossReset01.text = "보스레벨을 정말 리셋 하시겠습니까?";
            BossReset02.text = "리셋";
            BossReset03.text = "취소";

            // Second rebirth confirm, warning that the character level is reset.
            birthREDescription01.text = "정말 환생하시겠습니까?";
            birthREDescription02.text = "(네크로맨서 레벨이 리셋됩니다.)";
            birthREAgree.text = "확인";
            birthRECancle.text = "취소";

            // Review prompt and its accept button.
            ReviewDescription01.text = "리뷰 하시겠어요?";
            ReviewAgree.text = "리뷰 하기";

            // Written in the language active now. The restart prompt opened by ReStartTranNum
            // therefore appears in the old language, and the new one appears only after the
            // reload.
            L_SelectDescription01.text = "게임을 다시 시작합니다.";
            L_SelecAgree.text = "다시 시작";
            L_SelecCancle.text = "취소";

            // textInfo by index: 0 to 4 cover bag and member slot events, 5 and 6 stage events, 7
            // to 11 merge, bag, diamond and grade-up failures. Later entries cover quests,
            // difficulty, mana, skills, town-only actions, slot limits, boss, rebirth and locks.
            textInfo[0] = "한 영혼이 스스로 영혼가방으로 들어왔습니다.";
            textInfo[1] = "맴버슬롯이 가득 찼습니다. 기존 맴버를 제외하거나 슬롯을 늘려주세요.";
            textInfo[2] = "같은 종류의 몬스터가 이미 맴버슬롯에 있습니다.";
            textInfo[3] = "맴버슬롯에 추가됐습니다!";
            textInfo[4] = "햄젤이 나타났습니다. 마구 터치해보세요!";
            textInfo[5] = "스테이지보스가 등장했습니다.";
            textInfo[6] = "플레이어가 기절했습니다. 마을로 돌아갑니다.";
            // Entries 7 and 8 carry the same merge warning, as do 9 and 14 for the full bag. Entry
            // 15 has the same text as NotEnoughCostInfo[7].
            textInfo[7] = "같은 유닛, 같은 등급이 아니면 합성 할수 없습니다.";
            textInfo[8] = "같은 유닛, 같은 등급이 아니면 합성 할수 없습니다.";
            textInfo[9] = "가방슬롯이 가득 찼습니다.";
            textInfo[10] = "다이아몬드가 부족합니다";
            textInfo[11] = "등급업에 실패하였습니다.";
            textInfo[12] = "퀘스트를 성공하였습니다. 릴리에게 보상을 받으세요.";
            textInfo[13] = "스테이지 난이도가 변경되었습니다.";
            textInfo[14] = "가방슬롯이 가득 찼습니다.";
            textInfo[15] = "마나가 부족합니다.";
            textInfo[16] = "갱신할때마다 사용할수 있는 스킬이 늘어납니다.(6스킬까지 한계)";
            textInfo[17] = "아주 강력한 몬스터가 소환되었습니다. 도감을 확인해서 보상을 받으세요.";
            textInfo[18] = "마을에서만 가능합니다.";
            textInfo[19] = "슬롯을 더이상 늘릴수 없습니다.";
            textInfo[20] = "보스를 이미 소환중입니다.";
            textInfo[21] = "환생레벨이 올랐습니다!";
            textInfo[22] = "네크로맨서 레벨이 리셋되었습니다!";
            textInfo[23] = "네크로맨서 능력이 상승하였습니다!";
            textInfo[24] = "맴버슬롯이 추가되었습니다!";
            textInfo[25] = "해당 몬스터는 잠금상태입니다.";
            textInfo[26] = "난이도 선택은 마을에서만 가능합니다.";
            textInfo[27] = "맴버슬롯은 네크로맨서 99레벨에 환생시 추가됩니다.";
            // Begins with a space and completes a sentence, so it reads as an ending placed after
            // a stage name.
            textInfo[28] = " 스테이지에 있습니다.";
            textInfo[29] = "스킬이 전부 잠겨있습니다.";
            // Completion marker with a leading space, added after other text.
            missionSlot = " [완료]";

            // Avatar picker texts. The four outfit names are repeated below in pc_avatarTextList
            // in the same order.
            avatarSelect01.text = "내 캐릭터";
            avatarSelect02.text = "내 캐릭터";
            avatar01.text = "원피스";
            avatar02.text = "검은 마녀";
            avatar03.text = "붉은 로브";
            avatar04.text = "불사신";

            birthTitle.text = "환생하시겠습니까?";
            birthDescription01.text = "네크로맨서 레벨 리셋";
            birthDescription02.text = "네크로맨서 기본 능력치 상승";
            birthDescription03.text = "멤버 슬롯 + 1";
            birthButtonText.text = "환생";

            skillResetInfoText.text = "스킬이 비어있습니다.\n위의 리셋버튼을 누르면 스킬을 배울수 있습니다.";
            
            // Indices 0 to 3 are written, so the fifth slot stays null.
            pc_avatarTextList[0] = "원피스";
            pc_avatarTextList[1] = "검은 마녀";
            pc_avatarTextList[2] = "붉은 로브";
            pc_avatarTextList[3] = "불사신";

            // Plain name strings for the endless dungeon, the portal and the three villagers.
            bossLevelText = "무한던전";
            portalNameText = "포탈";
            nPC_BongbaNameText = "봉바";
            nPC_lilyNameText = "릴리";
            nPC_boyNameText = "로이";

            // Accept button for missions, followed by NotEnoughCostInfo: portal cooldown, level
            // caps, gold, gains and spends, mana, slot and summon limits, merge, entry delay and
            // town-only actions.
            missonAgree.text = "수락";
            NotEnoughCostInfo[0] = "포탈이 다시 활성화 되기까지 약간의 시간이 필요합니다";
            NotEnoughCostInfo[1] = "마지막 레벨입니다.";
            NotEnoughCostInfo[2] = "골드가 부족합니다.";
            NotEnoughCostInfo[3] = "최대 레벨입니다.";
            // Entries 4 to 6 begin with a space and read as endings, with an amount placed before
            // them to complete the sentence.
            NotEnoughCostInfo[4] = " 다이아몬드를 획득하였습니다.";
            NotEnoughCostInfo[5] = " 다이아몬드를 사용하였습니다.";
            NotEnoughCostInfo[6] = " 골드를 획득하였습니다.";
            NotEnoughCostInfo[7] = "마나가 부족합니다.";
            NotEnoughCostInfo[8] = "맴버슬롯이 가득 찼습니다. 잠시 활동 후 가방에 보관 됩니다.";
            NotEnoughCostInfo[9] = "이미 같은 유닛을 고정소환중입니다. 잠시 활동 후 가방에 보관 됩니다.";
            NotEnoughCostInfo[10] = "일정시간이 지나야 합니다.";
            NotEnoughCostInfo[11] = "G등급은 합성 할수없습니다.";
            NotEnoughCostInfo[12] = "입장 후 5초가 지나면 활성화 됩니다.";
            NotEnoughCostInfo[13] = "마을에서 진행해야합니다.";

            // tutoText layout: 0 is the story intro, which uses line breaks, 1 is the title, 2 to
            // 9 are tutorial steps, 10 and 11 are speaker names, and 12 to 20 are dialogue.
            // Entries 21 to 23 are set empty rather than left null.
            tutoText[0] = "제왕력 725년. 어느 마을에 죽은 이를 되살리는 능력을 가진 소녀가 있었다.\n하지만 그녀는 네크로맨서였고 그 소녀에 의해 되살려진 것은 그저 불사의 좀비일뿐이였다.\n마신의 은총을 받은 성녀이자 네크로맨서로 태어났지만\n그녀는 끝까지 자신을 성직자라고 착각하고 살고있다.";
            tutoText[1] = "튜토리얼";
            tutoText[2] = "이곳은 주인공의 마을입니다.";
            tutoText[3] = "그녀는 네크로맨서이고 몬스터들을 되살려 아군으로 만들수 있습니다.";
            tutoText[4] = "우선 포탈을 터치해봅시다.";
            tutoText[5] = "포탈을 통해 각 스테이지로 이동할수 있습니다.";
            tutoText[6] = "바닥을 터치하면 이동합니다.이후 자동이동도 가능합니다.";
            tutoText[7] = "몬스터 근처로 가면 자동으로 전투를 시작합니다.";
            tutoText[8] = "무덤을 터치하면 몬스터와 함께 전투할수 있습니다.";
            tutoText[9] = "마을로 귀환해봅시다. 마을에선 hp회복이 빠릅니다. ";
            // Speaker names for the dialogue that follows: the quest giver, then the player
            // character.
            tutoText[10] = "릴리";
            tutoText[11] = "나";
            tutoText[12] = "남쪽숲에서 몬스터를 구해주고 왔구나. 부탁하나만 들어줄래?";
            tutoText[13] = "너의 그 음.. 그 정화하는 힘으로 몬스터들의 정수를 구해줬으면 하는데 말이야. ";
            tutoText[14] = "되도록 많은 몬스터들의 영혼..아니 정수를 구해줬으면 좋겠어. 용돈도 줄거야. ";
            tutoText[15] = "그럼요. 릴리님. 신성하신 이시스님의 힘으로 최대한 많은 몬스터들을 구해볼게요! ";
            tutoText[16] = "그.. 그래.. 우선 이 몬스터들을 구해주렴.(오른쪽 상단에 퀘스트 목록이 생성되었습니다.)";
            tutoText[17] = "아직도 정수가 많이 부족해.";
            tutoText[18] = "구해줬으면 하는 정수가 있어.";
            tutoText[19] = "이번에는 이 몬스터들을 구해주렴.";
            tutoText[20] = "매번 고마워. 이번에도 잘 부탁해.";
            tutoText[21] = string.Empty;
            tutoText[22] = string.Empty;
            tutoText[23] = string.Empty;

            // Each villager gets ten lines, 0 to 9, some of them split with line breaks. Index 10
            // is set empty and 11 to 19 stay null.
            NPC_BongbaTextList[0] = "오토버튼을 누르면 필드에서 \n자동으로 사냥을 할수 있어.";
            NPC_BongbaTextList[1] = "몬스터가 기절해도 걱정마. \n시간이 지나면 다시 정신을 차릴거야.";
            NPC_BongbaTextList[2] = "날씨가 좋아!";
            NPC_BongbaTextList[3] = "언젠가 나도 같이 데려가줘!";
            NPC_BongbaTextList[4] = "죽은 이를 되살릴수 있다니.. 대단해!";
            NPC_BongbaTextList[5] = "봉바 배고프다.";
            NPC_BongbaTextList[6] = "봉바 몬스터상점도 이용해줘.";
            NPC_BongbaTextList[7] = "레벨 20이 되면 몬스터 상점을 열어줄게.";
            NPC_BongbaTextList[8] = "스테이지 난이도가 높아지면 \n높은 등급의 몬스터가 나올 확률이 높아져.";
            NPC_BongbaTextList[9] = "몬스터 상점에서 구입하면 \n높은 등급이 나올 확률이 높아.";
            // Slot 10 of each villager list is written as an empty string, unlike the null slots
            // after it.
            NPC_BongbaTextList[10] = string.Empty;
            NPC_lilyTextList[0] = "봉바 상점에서는 몬스터를 \n 바로 살수 있단다. 가끔 희귀한 몬스터도 나오지.";
            NPC_lilyTextList[1] = "같은 몬스터여도 등급이나 추가능력치가 달라. ";
            NPC_lilyTextList[2] = "성장시키고 싶은 몬스터가 있다면 \n높은 등급으로 만들면 강한 몬스터가 될수 있어.";
            NPC_lilyTextList[3] = "몬스터들이 너를 참 잘 따르는구나.";
            NPC_lilyTextList[4] = "죽음과 탄생이 곧 생명이란다. ";
            NPC_lilyTextList[5] = "너의 사악.. 아니 신성한 힘으로 \n저주받은 몬스터들을 구해주렴.";
            NPC_lilyTextList[6] = "루시퍼님.. 어쩌자고 저런 아이에게...";
            NPC_lilyTextList[7] = "너에게는 특별한 힘이 있구나.";
            NPC_lilyTextList[8] = "아주 먼곳에서 균열의 조짐이 보여.";
            NPC_lilyTextList[9] = "창세신화에 따르면 창조주께서 \n무려 '혼자서' 이 세상을 만들었다고 하지.";
            NPC_lilyTextList[10] = string.Empty;
            NPC_boyTextList[0] = "고정으로 데리고 다닐수 있는 몬스터는 제한적이야.";
            NPC_boyTextList[1] = "새로운 보스난이도에 도전하면 \n몬스터들의 레벨한계제한이 더 높아지게돼.";
            NPC_boyTextList[2] = "신들의 시험대를 통과하면 큰 보상이 있지만 갈수록 아주 어려워져.";
            NPC_boyTextList[3] = "난 이 마을이 좋아.";
            NPC_boyTextList[4] = "나도 열심히 수련해서 마을을 지켜야지!";
            NPC_boyTextList[5] = "그.. 그래 넌 이시스님의 은총을 받은 아이지.";
            NPC_boyTextList[6] = "몇백년 전에 이 마을은 악마들이 지배했다고해..";
            NPC_boyTextList[7] = "나도 강해질수 있을까?";
            NPC_boyTextList[8] = "전설의 5인이 악마들에게서 이 세계에 평화를 가져온거야.";
            NPC_boyTextList[9] = "30레벨이 되면 무한던전으로 가는 문을 열어줄게.";
            NPC_boyTextList[10] = "어려운 스테이지일수록 몬스터도 \n높은 등급이 나올 확률이 높아.";
        }

        // English block. It writes the same fields and the same indices as the Korean block above,
        // so each array slot holds the same meaning in both languages.
        if (curTrans == 1)
        {
            //영어
            mainName[0] = "Necromancer";
            mainName[1] = "Necromancer MP";
            mainName[2] = "Necromancer MP recovery";
            mainName[3] = "Necromancer HP recovery";
            mainName[4] = "Necromancer attack speed";
            mainName[5] = "Necromancer move speed";
            mainName[6] = "The maximum number of summoned souls";
            mainName[7] = "Soul summoning duration";

            // Every English caption here ends with a space, so a following value does not run into
            // the word.
            mainManaCur.text = "Current MP ";
            mainManaReCur.text = "Per sec ";
            mainHpReCur.text = "Per 5sec ";
            mainAttSpeedCur.text = "Attack speed ";
            mainMoveSpeedCur.text = "Move speed ";
            summonTimeCur.text = "CoolTime ";

            upgradeSlotScript.text = "Do you want to add member slots?";
            upgradeSlotUp.text = "Add";
            upgradeSlotCancle.text = "Cancel";

            upgradeABOut.text = "Except";
            upgradeOutScript01.text = "Are you sure you want to exclude members?";
            upgradeOutScript02.text = "(Excluded members will disappear.)";
            upgradeOutScript03.text = "Cancel";
            upgradeOutScript04.text = "Except";

            bagSlotScript.text = "Do you want to add a bag slot?";
            bagSlotUp.text = "Add";
            bagSlotCancle.text = "Cancel";

            bagABAdd.text = "Add";
            bagABSell.text = "Sell";

            unitAB[0] = "Add Stats";
            unitAB[1] = "Add Attack";
            unitAB[2] = "Add HP";
            unitAB[3] = "Add HP recovery";
            unitAB[4] = "Add Attack speed";
            unitAB[5] = "Add Move speed";

            // Unit 0 stays empty in English as well, keeping the zero lookup empty rather than
            // null.
            unitName[0] = string.Empty;
            unitName[1] = "Squirrel";
            unitName[2] = "Rabbit";
            unitName[3] = "Cat";
            unitName[4] = "Slime";
            unitName[5] = "Dwarf Girl";
            unitName[6] = "Skeleton";
            unitName[7] = "Bat";
            unitName[8] = "Mummy";
            unitName[9] = "Scorpion";
            unitName[10] = "Ghost";
            unitName[11] = "Shade";
            unitName[12] = "Ice fairy";
            unitName[13] = "Bigfoot";
            unitName[14] = "Gagsi";
            unitName[15] = "Musa";
            unitName[16] = "Pythoness";
            unitName[17] = "Guardian";
            unitName[18] = "Fox";
            unitName[19] = "Succubus";
            unitName[20] = "Giant";
            unitName[21] = "Skull Cap";
            unitName[22] = "Anubis";
            unitName[23] = "Dracula";
            unitName[24] = "Nightmare";
            unitName[25] = "Chiu";
            unitName[26] = "Valkyrie";
            unitName[27] = "Black cat";
            unitName[28] = "Bongba";
            unitName[29] = "Black Witch Lily";
            unitName[30] = "Friend Roy";
            unitName[31] = "Zeus";
            unitName[32] = "Odin";
            unitName[33] = "Osiris";
            unitName[34] = "Hwan-In";
            unitName[35] = "Gaia";
            unitName[36] = "Praya";
            unitName[37] = "Isis";
            unitName[38] = "Margo";
            unitName[39] = "Shadow";
            unitName[40] = "Zombie";
            unitName[41] = "Marionette";
            unitName[42] = "lich";
            unitName[43] = "Dragon";
            unitName[44] = "Lucifer";
            unitName[45] = "Sword Man";
            unitName[46] = "Spear Man";
            unitName[47] = "Mercenary";
            unitName[48] = "Spear knight";
            unitName[49] = "Red knight";
            unitName[50] = "Golden Knight";
            unitName[51] = "Black Knight";
            unitName[52] = "Legendary Black Knight";
            unitName[53] = "Legendary Wizard";
            unitName[54] = "Legendary Mercenary";
            unitName[55] = "Legendary Blue Knight";
            unitName[56] = "Legendary White Knight";

            massSell.text = "Sell Bundle";
            massSellScript.text = "Do you want to sell bundles?";
            massSellSell01.text = "Sell";
            massSellSell02.text = "Sell";
            massSellSell03.text = "Sell";
            massSellSell04.text = "Sell";

            mixBoxName.text = "Mix box";
            mixBoxScript.text = "Monsters of the same grade and type can be mixed";
            mixBoxProbability.text = "Probability";
            mixBoxMix.text = "Mix";

            skillName[0] = "Summon Ghost Knight";
            skillName[1] = "Bubble shot";
            skillName[2] = "Blizzard";
            skillName[3] = "Thunder";
            skillName[4] = "Meteor";
            skillName[5] = "Improve attack";
            skillName[6] = "Improve attack speed";
            skillName[7] = "Improve HP";
            skillName[8] = "Random Heal";
            skillName[9] = "Full Heal";
            skillName[10] = "Improve move speed";
            skillName[11] = "Improve recovery";
            skillName[12] = "Skill cool time";
            skillName[13] = "Improve attack";
            skillName[14] = "Improve HP";

            skillDescription[0] = "Summons a Ghost knight for a period of time.";
            skillDescription[1] = "Summons an explosive bubble.";
            skillDescription[2] = "Summons a Blizzard for a period of time.";
            skillDescription[3] = "Summons a Thunder for a period of time.";
            skillDescription[4] = "Summons a Meteor for a period of time.";
            skillDescription[5] = "Increases your summons attack for 1 minute.";
            skillDescription[6] = "Increases your summons attack speed for 1 minute.";
            skillDescription[7] = "Increases your summons HP for 1 minute.";
            skillDescription[8] = "Recover your summons HP at random.";
            skillDescription[9] = "Recover all your summons HP.";
            skillDescription[10] = "[Passive] Increases your summons movement speed.";
            skillDescription[11] = "[Passive] Recover your summons HP for continuously";
            skillDescription[12] = "[Passive] Reduces skill reuse wait time.";
            skillDescription[13] = "[Passive] Increases your summons attack.";
            skillDescription[14] = "[Passive] Increases your summons HP.";

            skillSubDescript[0] = "Damage";
            skillSubDescript[1] = "Damage";
            skillSubDescript[2] = "Damage";
            skillSubDescript[3] = "Damage";
            skillSubDescript[4] = "Damage";
            skillSubDescript[5] = "Add Attack";
            skillSubDescript[6] = "Add Attack speed";
            skillSubDescript[7] = "Add HP";
            skillSubDescript[8] = "HP recovery";
            skillSubDescript[9] = "HP recovery";
            skillSubDescript[10] = "Add Move speed";
            skillSubDescript[11] = "Add HP recovery";
            skillSubDescript[12] = "Decrease Time";
            skillSubDescript[13] = "Add Attack";
            skillSubDescript[14] = "Add HP";

            skillResetDescription.text = "Do you want to replace the skills?";
            skillResetDescription02.text = "Use the locking function for the skill you need.";
            skillReset.text = "Replace";
            skillCancle.text = "Cancel";

            questDescription[0] = "Defeat Monster 300 times";
            questDescription[1] = "Summon 300 monsters";
            questDescription[2] = "Fixed summon member level up 10 times.";
            questDescription[3] = "Necromancer upgrade 5 times";
            questDescription[4] = "Replace skills 5 times";
            questDescription[5] = "Stage clear 50 times";
            questDescription[6] = "Mix success 5 times";
            questDescription[7] = "Hall of Fame upgrade 5 times";
            questDescription[8] = "Achieve 20 minutes of play time";
            questDescription[9] = "Achieve 100 minutes of play time";

            collectionDescription.text = "If you get G-tier monsters, they will be registered in Hall of Fame.";
            collectionplusDes.text = "You can permanently upgrade a monster's basic abilities";
            exitDescription.text = "Do you want to exit the game?";
            exitDescription01.text = "Download Devil Evolution!";
            exit.text = "Exit";
            exitCancle.text = "Cancel";

            // English stage names place the hyphen with no spaces, while the Korean ones use
            // spaces around it.
            stageName[0] = "Town";
            stageName[1] = "South Forest-1";
            stageName[2] = "South Forest-2";
            stageName[3] = "South Forest-3";
            stageName[4] = "Rabbit Plain-1";
            stageName[5] = "Rabbit Plain-2";
            stageName[6] = "Rabbit Plain-3";
            stageName[7] = "Slime Cave-1";
            stageName[8] = "Slime Cave-2";
            stageName[9] = "Slime Cave-3";
            stageName[10] = "Old Forest-1";
            stageName[11] = "Old Forest-2";
            stageName[12] = "Old Forest-3";
            stageName[13] = "Dungeon-1";
            stageName[14] = "Dungeon-2";
            stageName[15] = "Dungeon-3";
            stageName[16] = "Red Desert-1";
            stageName[17] = "Red Desert-2";
            stageName[18] = "Red Desert-3";
            stageName[19] = "GhostMansion-1";
            stageName[20] = "GhostMansion-2";
            stageName[21] = "GhostMansion-3";
            stageName[22] = "WinterPlateau-1";
            stageName[23] = "WinterPlateau-2";
            stageName[24] = "WinterPlateau-3";
            stageName[25] = "Shangr-La-1";
            stageName[26] = "Shangri-La-2";
            stageName[27] = "Shangri-La-3";
            stageName[28] = "GoldenTemple-1";
            stageName[29] = "GoldenTemple-2";
            stageName[30] = "GoldenTemple-3";
            stageQuestName[0] = "Town";
            stageQuestName[1] = "South Forest";
            stageQuestName[2] = "Rabbit Plain";
            stageQuestName[3] = "Slime Cave";
            stageQuestName[4] = "Old Forest";
            stageQuestName[5] = "Dungeon";
            stageQuestName[6] = "Red Desert";
            stageQuestName[7] = "Ghost Mansion";
            stageQuestName[8] = "Winter Plateau";
            stageQuestName[9] = "Shangri-La";
            stageQuestName[10] = "Golden Temple";
            stageEnter = "Enter";
            gambleDescription.text = "You can purchase various monsters right from the monster store.";
            gambleResetText.text = "Replace";

            // English essence suffix starts with an apostrophe and joins the preceding name
            // directly.
            miniText = "'s essence";
            tierUpDescription01.text = "Monster rating has been successfully enhanced.";
            tierUpDescription02.text = "Monster is kept in the bag.";

            eventChestDescription.text = "Found a treasure chest!";
            eventChestADDescription.text = "Get";
            eventChestADDescription01.text = "25 times a day";
            eventChestCancle.text = "Cancle";

            eventChest01Description.text = "Found a treasure chest!";
            eventChest01ADDescription.text = "Get";
            eventChest01Cancle.text = "Cancle";

            bossLevelDescription.text = "The powerful boss and his followers are waiting.";
            bossLevelDescription01.text = "Boss Challenge";
            bossLevelDescription02.text = "Reward for defeated boss.";
            bossLevelEnter.text = "Enter";

            bossLevelClearDescription01.text = "Congratulations!";
            bossLevelClearDescription02.text = "You defeated the boss!";
            bossLevelClearDescription03.text = "The boss challenge level is increased.";
            bossLevelClearEnter.text = "Reward";

            stageLevelClearDescription01.text = "You defeated the stage boss!";
            stageLevelClearDescription02.text = "seconds to move to the next stage.";
            stageLevelClearDescription03.text = "If canceled, you can continue to play in the current stage.";
            stageLevelClearEnter.text = "Cancle";

            tierSellDescription.text = "Do you really want to sell?";
            tierSellSell.text = "Sell";
            tierSellCancle.text = "Cancle";

            sellDescription.text = "Do you really want to sell?";
            sellSell.text = "Sell";
            sellCancle.text = "Cancle";

            missionDescription.text = "Mission success";
            missionDescription01.text = "Get your pocket money.";
            missionReward.text = "Reward";

            summonBonusName.text = "Summon Bonus";
            summonBonusScript.text = "Monster rating will be one higher for 300 seconds.";
            summonBonusADDescription.text = "25 times a day";

            addGoldName.text = "Add Gold";
            addGoldScript.text = "Exchange the diamonds with gold.";

            oneChanceName.text = "Buy only once";
            oneChanceScript.text = "Delete Ad, Diamonds 100";
            oneChanceArvatar.text = "+ Black witch";

            dia100Name.text = "Diamonds 100";
            dia100Descript.text = "100";

            dia1000Name.text = "Diamonds 800";
            dia1000Descript.text = "800";
            dia1000Arvatar.text = "+ Red Robe";

            dia4000Name.text = "Diamonds 3000";
            dia4000Descript.text = "3000";
            dia4000Arvatar.text = "+ Immortal";

            dia10000Name.text = "Diamonds 10000";
            dia10000Descript.text = "10000";

            BossReset01.text = "Do you really want to reset the boss level?";
            BossReset02.text = "Reset";
            BossReset03.text = "Cancle";

            birthREDescription01.text = "Do you really want to rebirth?";
            birthREDescription02.text = "(Necromancer level is reset.)";
            birthREAgree.text = "Confirm";
            birthRECancle.text = "Cancle";


            ReviewDescription01.text = "Would you like to review?";
            ReviewAgree.text = "Review";

            L_SelectDescription01.text = "Restart the game.";
            L_SelecAgree.text = "Restart";
            L_SelecCancle.text = "Cancle";

            // English notices, index for index with the Korean ones. Entries 7 and 8 and entries 9
            // and 14 repeat the same text here too.
            textInfo[0] = "One soul came into the bag by itself.";
            textInfo[1] = "Member slot is full. Exclude existing members or increase slot.";
            textInfo[2] = "The same kind of monster is already in the member slot.";
            textInfo[3] = "Added to member slots!";
            textInfo[4] = "Hamzel appeared. Touch it!";
            textInfo[5] = "Stage boss appeared.";
            textInfo[6] = "The player is stunned. Go back to town.";
            textInfo[7] = "Can not Mix without same unit, same grade.";
            textInfo[8] = "Can not Mix without same unit, same grade.";
            textInfo[9] = "The bag slot is full.";
            textInfo[10] = "Not enough diamonds.";
            textInfo[11] = "Rating up failed.";
            textInfo[12] = "Quest succeeded. Get a reward from Lily.";
            textInfo[13] = "Stage difficulty has changed.";
            textInfo[14] = "The bag slot is full.";
            textInfo[15] = "Not enough mana.";
            textInfo[16] = "There are more skills available for each renewal.(Limit to 6 Skills)";
            textInfo[17] = "A very powerful monster has been summoned. Check the Hall of Fame and get a reward.";
            textInfo[18] = "Only available in town.";
            textInfo[19] = "The slot can not be increased anymore.";
            textInfo[20] = "The boss is already being summoned.";
            textInfo[21] = "Rebirth level is up!";
            textInfo[22] = "The necromancer level has been reset!";
            textInfo[23] = "Necromancer ability has increased!";
            textInfo[24] = "Member slot added!";
            textInfo[25] = "The monster is locked.";
            textInfo[26] = "Difficulty choices are only available in towns.";
            textInfo[27] = "Member slot is added to Necromancer 99 level when Rebirth.";
            // Begins with a space so it can follow a stage name, as in Korean.
            textInfo[28] = " stage.";
            textInfo[29] = "All skills are locked.";
            missionSlot = " [Complete]";


            avatarSelect01.text = "My character";
            avatarSelect02.text = "My character";
            avatar01.text = "one piece";
            avatar02.text = "Black witch";
            avatar03.text = "Red Robe";
            avatar04.text = "Immortal";

            birthTitle.text = "Do you really want to rebirth?";
            birthDescription01.text = "Necromancer Level Reset";
            birthDescription02.text = "Necromancer Basic Ability Increase";
            birthDescription03.text = "Member slot + 1";
            birthButtonText.text = "Rebirth";

            skillResetInfoText.text = "Skills are empty.\nPress the reset button at the top to learn the skill.";

            pc_avatarTextList[0] = "One piece";
            pc_avatarTextList[1] = "Black witch";
            pc_avatarTextList[2] = "Red Robe";
            pc_avatarTextList[3] = "Immortal";

            bossLevelText = "Infinite dungeon";
            portalNameText = "Portal";
            nPC_BongbaNameText = "Bongba";
            nPC_lilyNameText = "Lily";
            nPC_boyNameText = "Roy";

            missonAgree.text = "Agree";
            NotEnoughCostInfo[0] = "It will take some time for the portal to reactivate.";
            NotEnoughCostInfo[1] = "The last level.";
            NotEnoughCostInfo[2] = "Not enough gold.";
            NotEnoughCostInfo[3] = "The maximum level.";
            NotEnoughCostInfo[4] = "Get () diamonds";
            NotEnoughCostInfo[5] = "Use () diamonds";
            NotEnoughCostInfo[6] = "Get () gold";
            NotEnoughCostInfo[7] = "Not enough mana.";
            NotEnoughCostInfo[8] = "Member slot is full. After a short period of activity, it will be stored in your bag.";
            NotEnoughCostInfo[9] = "The same unit is already being summoned. After a short period of activity, it will be stored in your bag.";
            NotEnoughCostInfo[10] = "Should take some time.";
            NotEnoughCostInfo[11] = "Can not Mix a G rating.";
            NotEnoughCostInfo[12] = "Activate after 5 seconds of entry.";
            NotEnoughCostInfo[13] = "Only in town.";

            // English intro and tutorial lines. Only entry 0 and a few dialogue lines contain line
            // breaks.
            tutoText[0] = "In 725, there was a girl in a village who had the ability to bring back the dead.\nBut she was a necromancer and what was revived by the girl was just a zombie.\nEven though she was born a saint and a necromancer blessed by the devil god.\nShe lives under the illusion that she is a priest.";
            tutoText[1] = "Tutorial";
            tutoText[2] = "This is the town where she lives.";
            tutoText[3] = "She is a necromancer and can revive and make monsters into allies.";
            tutoText[4] = "Let's first touch the portal.";
            tutoText[5] = "You can move to each stage through the portal.";
            tutoText[6] = "Touch the ground to move.Automatic movement is possible afterwards.";
            tutoText[7] = "If you go near the monster, the battle will start automatically.";
            tutoText[8] = "If you touch the grave, you can fight with monsters.";
            tutoText[9] = "Let's go back to town. In town, HP recovery is fast.";
            tutoText[10] = "Lily";
            tutoText[11] = "Me";
            tutoText[12] = "You saved the monster from the South forest. Can I ask a favor?";
            tutoText[13] = "I was hoping you could use your power to get the essence of the monsters. ";
            tutoText[14] = "I want you to get as many monsters spirits as you can \n-- no, I want them to get me essence. I will also give you some pocket money. ";
            tutoText[15] = "of course. Lily. I will save as many monsters as possible with the power of divine Isis! ";
            tutoText[16] = "Yeah .. First of all, save these monsters.(A quest list has been created in the upper right.)";
            tutoText[17] = "I still do not have enough essence.";
            tutoText[18] = "I have a necessary essence this time.";
            tutoText[19] = "Save these monsters this time.";
            tutoText[20] = "Thank you every time. Good luck again this time.";
            tutoText[21] = string.Empty;
            tutoText[22] = string.Empty;
            tutoText[23] = string.Empty;

            // English villager lines, index for index with the Korean lists. Index 10 is empty
            // again.
            NPC_BongbaTextList[0] = "You can automatically play \non the field by pressing the Auto button.";
            NPC_BongbaTextList[1] = "Do not worry if the monster faints. \nThey are get up again in time.";
            NPC_BongbaTextList[2] = "The weather is nice!";
            NPC_BongbaTextList[3] = "Please take me with you sometime!";
            NPC_BongbaTextList[4] = "How can you bring back the dead? Awesome!";
            NPC_BongbaTextList[5] = "Bongba hungry.";
            NPC_BongbaTextList[6] = "Please also use the bongba monster store!";
            NPC_BongbaTextList[7] = "I'll open a monster store for you when you get to level 20.";
            NPC_BongbaTextList[8] = "The higher the stage difficulty, \nthe higher the probability of a high-rank monster.";
            NPC_BongbaTextList[9] = "When you buy at the Monster store, \nyou're more likely to get a high rating.";
            NPC_BongbaTextList[10] = string.Empty;
            NPC_lilyTextList[0] = "You can buy monsters right away at Bongba store. \nSometimes there are rare monsters.";
            NPC_lilyTextList[1] = "The same monster has different ratings or add abilities. ";
            NPC_lilyTextList[2] = "If you have a monster you want to grow, \nmake it a higher grade and it can be a strong monster.";
            NPC_lilyTextList[3] = "The monsters are very good with you.";
            NPC_lilyTextList[4] = "Death and birth are life.";
            NPC_lilyTextList[5] = "Save your evil ... or monsters cursed by divine might.";
            NPC_lilyTextList[6] = "Lucifer ...How could you do that to that child...";
            NPC_lilyTextList[7] = "You have a special power.";
            NPC_lilyTextList[8] = "There's a sign of cracking in the distance.";
            NPC_lilyTextList[9] = "According to Genesis myth, \nthe creator created this world by 'himself'.";
            NPC_lilyTextList[10] = string.Empty;
            NPC_boyTextList[0] = "There are only a few monsters you can take with you.";
            NPC_boyTextList[1] = "Challenging the new boss's difficulty will increase their level limit.";
            NPC_boyTextList[2] = "Passing the trial of the gods brings a big reward, \nbut it gets harder and harder.";
            NPC_boyTextList[3] = "I like this town.";
            NPC_boyTextList[4] = "I must practice hard to protect the town, too!";
            NPC_boyTextList[5] = "Yeah ... yeah, you are the one who received Isis' s grace.";
            NPC_boyTextList[6] = "A few hundred years ago, this town was dominated by demons.";
            NPC_boyTextList[7] = "Can I be strong?";
            NPC_boyTextList[8] = "Five of the legends brought peace to this world from demons.";
            NPC_boyTextList[9] = "If you reach level 30, I will open the door to Infinite dungeon.";
            NPC_boyTextList[10] = "The more difficult the stage is, \nthe higher the probability that a monster will have a higher rating.";
        }

        // Same slots as the other two blocks. Japanese textInfo 28 carries no leading space, unlike
        // the Korean and English forms.
        if (curTrans == 2)
        {
            //일본어
            mainName[0] = "ネクロマンサー";
            mainName[1] = "ネクロマンサー マナ量増加";
            mainName[2] = "ネクロマンサー マナ回復力増加";
            mainName[3] = "ネクロマンサー 体力回復力増加";
            mainName[4] = "ネクロマンサー 攻撃速度増加";
            mainName[5] = "ネクロマンサー 移動速度増加";
            mainName[6] = "魂召喚の最大数の増加";
            mainName[7] = "魂召喚持続時間の増加";

            // Japanese captions carry no trailing space, unlike the English ones.
            mainManaCur.text = "現在MP量";
            mainManaReCur.text = "秒回復";
            mainHpReCur.text = "5秒回復";
            mainAttSpeedCur.text = "攻撃速度";
            mainMoveSpeedCur.text = "移動速度";
            summonTimeCur.text = "現在クールタイム";

            upgradeSlotScript.text = "メンバーのスロットを追加しますか？";
            upgradeSlotUp.text = "追加";
            upgradeSlotCancle.text = "いいえ";

            upgradeABOut.text = "除外";
            upgradeOutScript01.text = "本当にメンバーから除外しますか？";
            upgradeOutScript02.text = "(除外されたメンバーは、消えます)";
            upgradeOutScript03.text = "いいえ";
            upgradeOutScript04.text = "解除";

            bagSlotScript.text = "バッグのスロットを追加しますか？";
            bagSlotUp.text = "追加";
            bagSlotCancle.text = "いいえ";

            bagABAdd.text = "追加";
            bagABSell.text = "販売";

            unitAB[0] = "追加能力値";
            unitAB[1] = "追加攻撃力";
            unitAB[2] = "追加体力";
            unitAB[3] = "追加回復力";
            unitAB[4] = "追加攻撃速度";
            unitAB[5] = "追加移動速度";

            // Unit 0 is empty in Japanese too.
            unitName[0] = string.Empty;
            unitName[1] = "リス";
            unitName[2] = "ウサギ";
            unitName[3] = "猫";
            unitName[4] = "スライム";
            unitName[5] = "ドワーフの女の子";
            unitName[6] = "スケルトン";
            unitName[7] = "バット";
            unitName[8] = "ミラ";
            unitName[9] = "サソリ";
            unitName[10] = "幽霊";
            unitName[11] = "亡霊";
            unitName[12] = "氷の妖精";
            unitName[13] = "ビッグフット";
            unitName[14] = "ギャッギ";
            unitName[15] = "ムサ";
            unitName[16] = "巫女";
            unitName[17] = "ガーディアン";
            unitName[18] = "キツネ";
            unitName[19] = "サキュバス";
            unitName[20] = "巨人";
            unitName[21] = "スケルトン大腸";
            unitName[22] = "アヌビス";
            unitName[23] = "ドラキュラ";
            unitName[24] = "ナイトメア";
            unitName[25] = "チウ";
            unitName[26] = "バルキリー";
            unitName[27] = "黒猫";
            unitName[28] = "ボンバ";
            unitName[29] = "黒魔女リリー";
            unitName[30] = "幼なじみロイ";
            unitName[31] = "ゼウス";
            unitName[32] = "オーディン";
            unitName[33] = "オシリス";
            unitName[34] = "ファンイン";
            unitName[35] = "ガイア";
            unitName[36] = "フレイヤ";
            unitName[37] = "イシス";
            unitName[38] = "マゴ";
            unitName[39] = "シャドウ";
            unitName[40] = "ゾンビ";
            unitName[41] = "マリオネット";
            unitName[42] = "リッチ";
            unitName[43] = "ドラゴン";
            unitName[44] = "ルシファー";
            unitName[45] = "検査";
            unitName[46] = "槍兵";
            unitName[47] = "傭兵";
            unitName[48] = "槍記事";
            unitName[49] = "赤の記事";
            unitName[50] = "金の記事";
            unitName[51] = "黒騎士";
            unitName[52] = "伝説の黒騎士";
            unitName[53] = "伝説のウィザード";
            unitName[54] = "伝説義勇兵";
            unitName[55] = "伝説の青記事";
            unitName[56] = "伝説の白騎士";

            massSell.text = "大量販売";
            massSellScript.text = "大量販売しますか？";
            massSellSell01.text = "販売";
            massSellSell02.text = "販売";
            massSellSell03.text = "販売";
            massSellSell04.text = "販売";

            mixBoxName.text = "合成箱";
            mixBoxScript.text = "ランクの種類が同じモンスター同士の合成ができます。";
            mixBoxProbability.text = "成功確率";
            mixBoxMix.text = "合成";

            skillName[0] = "幽霊記事召喚";
            skillName[1] = "バブル弾";
            skillName[2] = "吹雪";
            skillName[3] = "雷";
            skillName[4] = "油性";
            skillName[5] = "攻撃力向上";
            skillName[6] = "攻撃速度向上";
            skillName[7] = "体力向上";
            skillName[8] = "ランダムヒル";
            skillName[9] = "全体ヒル";
            skillName[10] = "移動速度向上";
            skillName[11] = "回復速度向上";
            skillName[12] = "スキルクールタイム";
            skillName[13] = "攻撃力向上";
            skillName[14] = "体力向上";

            skillDescription[0] = "一定時間の間幽霊記事を召喚します。";
            skillDescription[1] = "爆発する泡を召喚します。";
            skillDescription[2] = "一定時間の間、吹雪を召喚します。";
            skillDescription[3] = "一定時間の間落雷を召喚します。";
            skillDescription[4] = "一定時間の間流星を召喚します。";
            skillDescription[5] = "1分間、召喚獣全員の攻撃力が向上します。";
            skillDescription[6] = "1分間、召喚獣全員の攻撃速度が向上します。";
            skillDescription[7] = "1分間、召喚獣全員の体力が向上します。";
            skillDescription[8] = "召喚獣の体力をランダムで回復します。";
            skillDescription[9] = "召喚獣全員の体力をすぐ回復します。";
            skillDescription[10] = "[パッシブ]召喚獣全員の移動速度を向上します。";
            skillDescription[11] = "[パッシブ]召喚獣全員の体力を持続的に回復します。";
            skillDescription[12] = "[パッシブ]スキル再使用待機時間を減らしてくれます";
            skillDescription[13] = "[パッシブ]召喚獣全員の攻撃力が向上します。";
            skillDescription[14] = "[パッシブ]召喚獣全員の体力が向上します";

            skillSubDescript[0] = "ダメージ";
            skillSubDescript[1] = "ダメージ";
            skillSubDescript[2] = "ダメージ";
            skillSubDescript[3] = "ダメージ";
            skillSubDescript[4] = "ダメージ";
            skillSubDescript[5] = "追加攻撃力";
            skillSubDescript[6] = "追加攻撃速度";
            skillSubDescript[7] = "追加体力";
            skillSubDescript[8] = "回復力";
            skillSubDescript[9] = "回復力";
            skillSubDescript[10] = "追加移動速度";
            skillSubDescript[11] = "追加回復速度";
            skillSubDescript[12] = "減少時間";
            skillSubDescript[13] = "追加攻撃力";
            skillSubDescript[14] = "追加体力";

            skillResetDescription.text = "スキルを交代しますか。";
            skillResetDescription02.text = "必要なスキルはロック機能を活用してみてください。";
            skillReset.text = "交代";
            skillCancle.text = "いいえ";

            questDescription[0] = "モンスター300度殺すこと";
            questDescription[1] = "モンスター300度召喚すること";
            questDescription[2] = "固定メンバーのレベルアップ10回";
            questDescription[3] = "ネクロマンサーアップグレード5回";
            questDescription[4] = "スキル更新する5回";
            questDescription[5] = "ステージクリア50回";
            questDescription[6] = "合成成功5回";
            questDescription[7] = "名誉の殿堂アップグレード5回";
            questDescription[8] = "プレー時間20分達成";
            questDescription[9] = "プレー時間100分達成";

            collectionDescription.text = "Gランクモンスターを獲得すれば、名誉の殿堂に登録されます。";
            collectionplusDes.text = "モンスターが持った基本能力値を永久的にアップグレードすることができます。";
            exitDescription.text = "ゲームを終了しますか。";
            exitDescription01.text = "デビルエボリューションもダウンロードしてみてください!";
            exit.text = "終了";
            exitCancle.text = "いいえ";

            // Japanese stage names follow the same area layout of three stages per area after the
            // town.
            stageName[0] = "村";
            stageName[1] = "南の森 - 1";
            stageName[2] = "南の森 - 2";
            stageName[3] = "南の森 - 3";
            stageName[4] = "ウサギ平原 - 1";
            stageName[5] = "ウサギ平原 - 2";
            stageName[6] = "ウサギ平原 - 3";
            stageName[7] = "スライム洞窟-1";
            stageName[8] = "スライム洞窟-2";
            stageName[9] = "スライム洞窟-3";
            stageName[10] = "古い森 - 1";
            stageName[11] = "古い森 - 2";
            stageName[12] = "古い森 - 3";
            stageName[13] = "ダンジョン-1";
            stageName[14] = "ダンジョン-2";
            stageName[15] = "ダンジョン-3";
            stageName[16] = "赤い砂漠 - 1";
            stageName[17] = "赤い砂漠 - 2";
            stageName[18] = "赤い砂漠 - 3";
            stageName[19] = "お化け屋敷-1";
            stageName[20] = "お化け屋敷-2";
            stageName[21] = "お化け屋敷-3";
            stageName[22] = "冬高原 - 1";
            stageName[23] = "冬高原 - 2";
            stageName[24] = "冬高原 - 3";
            stageName[25] = "桃源郷 - 1";
            stageName[26] = "桃源郷 - 2";
            stageName[27] = "桃源郷 - 3";
            stageName[28] = "黄金神殿 - 1";
            stageName[29] = "黄金神殿 - 2";
            stageName[30] = "黄金神殿 - 3";
            stageQuestName[0] = "村";
            stageQuestName[1] = "南の森";
            stageQuestName[2] = "ウサギ平原";
            stageQuestName[3] = "スライム洞窟";
            stageQuestName[4] = "古い森";
            stageQuestName[5] = "ダンジョン";
            stageQuestName[6] = "赤い砂漠";
            stageQuestName[7] = "お化け屋敷";
            stageQuestName[8] = "冬高原";
            stageQuestName[9] = "桃源郷";
            stageQuestName[10] = "黄金神殿";

            stageEnter = "入場";
            gambleDescription.text = "モンスターの商店では様々なモンスターをすぐ購入することができます。";
            gambleResetText.text = "自動更新";

            // Japanese essence suffix with no leading space, joined directly after the name.
            miniText = "の真髄";
            tierUpDescription01.text = "ランク強化に成功しました。";
            tierUpDescription02.text = "召喚獣はかばんに保管されます。";

            eventChestDescription.text = "宝箱を発見した!";
            eventChestADDescription.text = "獲得";
            eventChestADDescription01.text = "1日25回視聴可能";
            eventChestCancle.text = "いいえ";

            eventChest01Description.text = "宝箱を発見した!";
            eventChest01ADDescription.text = "獲得";
            eventChest01Cancle.text = "いいえ";

            bossLevelDescription.text = "強力なボスと彼の部下が待っています。";
            bossLevelDescription01.text = "ボス挑戦";
            bossLevelDescription02.text = "ボス処置時の補償";
            bossLevelEnter.text = "入場";

            bossLevelClearDescription01.text = "おめでとうございます!";
            bossLevelClearDescription02.text = "ボスを倒しました!";
            bossLevelClearDescription03.text = "ボス挑戦レベルが上がアップします";
            bossLevelClearEnter.text = "補償";

            stageLevelClearDescription01.text = "ステージボスを倒しました!";
            stageLevelClearDescription02.text = "秒後次のステージに移動します。";
            stageLevelClearDescription03.text = "取消の際は、現在ステージでずっとプレーすることができます。";
            stageLevelClearEnter.text = "取消";

            tierSellDescription.text = "本当に販売しますか。";
            tierSellSell.text = "販売";
            tierSellCancle.text = "いいえ";

            sellDescription.text = "本当に販売しますか。";
            sellSell.text = "販売";
            sellCancle.text = "いいえ";

            missionDescription.text = "ミッション成功";
            missionDescription01.text = "小遣いもらうようにして。";
            missionReward.text = "補償";

            summonBonusName.text = "召喚ボーナス";
            summonBonusScript.text = "300秒間モンスターランクが一段階高く出ます。";
            summonBonusADDescription.text = "1日25回視聴可能";

            addGoldName.text = "追加ゴールド";
            addGoldScript.text = "ダイヤモンドをゴールドで交換します。";

            oneChanceName.text = "一度だけ購入";
            oneChanceScript.text = "広告の削除、ダイヤ100";
            oneChanceArvatar.text = "+ 黒魔女";

            dia100Name.text = "ダイヤモンド100";
            dia100Descript.text = "100";

            dia1000Name.text = "ダイヤモンド800";
            dia1000Descript.text = "800";
            dia1000Arvatar.text = "+ 赤いローブ";

            dia4000Name.text = "ダイヤモンド3000";
            dia4000Descript.text = "3000";
            dia4000Arvatar.text = "+ 不死身";

            dia10000Name.text = "ダイヤモンド10000";
            dia10000Descript.text = "10000";

            BossReset01.text = "ボスレベルを本当にリセットしますか。";
            BossReset02.text = "リセット";
            BossReset03.text = "いいえ";

            birthREDescription01.text = "本当に転生しますか。";
            birthREDescription02.text = "(ネクロメンソレベルがリセットされます。)";
            birthREAgree.text = "はい";
            birthRECancle.text = "いいえ";

            ReviewDescription01.text = "レビューしますか?";
            ReviewAgree.text = "レビューする";

            L_SelectDescription01.text = "ゲームを再起動します。";
            L_SelecAgree.text = "再起動";
            L_SelecCancle.text = "いいえ";

            // Japanese notices, index for index with the other two languages.
            textInfo[0] = "した魂が自ら魂、鞄に入りました。";
            textInfo[1] = "メンバーのスロットがいっぱいになりました。 従来のメンバーを除外したり、スロットを増やしてください。";
            textInfo[2] = "同じ種類のモンスターがすでにメンバースロットにあります。";
            textInfo[3] = "メンバースロットに追加されました!";
            textInfo[4] = "ヘムジェルが現れました。 やたらにタッチしてみてください!";
            textInfo[5] = "ステージボスが登場しました。";
            textInfo[6] = "プレーヤーは気絶しました。 村に戻ります。";
            textInfo[7] = "同じユニット、同じランクがなければ合成できません。";
            textInfo[8] = "同じユニット、同じランクがなければ合成できません。";
            textInfo[9] = "かばんスロットがいっぱいになりました。";
            textInfo[10] = "ダイヤモンドが不足します";
            textInfo[11] = "ランクアップに失敗しました。";
            textInfo[12] = "クエストを成功しました。 リリーに補償を受けてください。";
            textInfo[13] = "ステージ難易度が変更されました。";
            textInfo[14] = "かばんスロットがいっぱいになりました。";
            textInfo[15] = "真奈が不足します。";
            textInfo[16] = "更新するたびに使用できるスキルが増えます。(6スキルまで限界)";
            textInfo[17] = "とても強力なモンスターが召喚されました。 図鑑を確認して補償を受けてください。";
            textInfo[18] = "村だけで可能です。";
            textInfo[19] = "スロットをさらに以上増やすことができません。";
            textInfo[20] = "ボスをすでに召喚中です。";
            textInfo[21] = "転生レベルが上がりました!";
            textInfo[22] = "ネクロマンサーレベルがリセットされました!";
            textInfo[23] = "ネクロマンサー能力が上昇しました!";
            textInfo[24] = "メンバーのスロットが追加されました!";
            textInfo[25] = "該当モンスターはロック状態です。";
            textInfo[26] = "難易度選択は村だけで可能です。";
            textInfo[27] = "メンバースロットはネクロマンサー99レベルに転生時に、追加されます。";
            textInfo[28] = "ステージにあります。";
            textInfo[29] = "スキルがすべてロックされています。";
            // Same completion marker shape as the other languages, opening with a space.
            missionSlot = " [完了]";

            avatarSelect01.text = "アバター";
            avatarSelect02.text = "アバター";
            avatar01.text = "ワンピース";
            avatar02.text = "黒魔女";
            avatar03.text = "赤いローブ";
            avatar04.text = "不死身";

            birthTitle.text = "転生しますか。";
            birthDescription01.text = "ネクロマンサーレベルリセット";
            birthDescription02.text = "ネクロマンサー基本能力値上昇";
            birthDescription03.text = "メンバースロット+1";
            birthButtonText.text = "転生";

            skillResetInfoText.text = "スキルが空いています。\n上のリセットボタンを押すとスキルを学ぶことができます。";
            
            pc_avatarTextList[0] = "ワンピース";
            pc_avatarTextList[1] = "黒魔女";
            pc_avatarTextList[2] = "赤いローブ";
            pc_avatarTextList[3] = "不死身";

            // The Japanese dungeon name includes a line break, so the label showing it must allow
            // two lines.
            bossLevelText = "無限\nダンジョン";
            portalNameText = "ポータル";
            nPC_BongbaNameText = "ボンバ";
            nPC_lilyNameText = "リリー";
            nPC_boyNameText = "ロイ";

            missonAgree.text = "受諾";
            NotEnoughCostInfo[0] = "ポータルが再び活性化なるまで若干の時間が必要です。";
            NotEnoughCostInfo[1] = "最後のレベルです。";
            NotEnoughCostInfo[2] = "ゴールドが不足します。";
            NotEnoughCostInfo[3] = "最大レベルです。";
            // As in Korean, entries 4 to 6 open with a space and follow an amount placed before
            // them.
            NotEnoughCostInfo[4] = " ダイヤモンドを獲得しました。";
            NotEnoughCostInfo[5] = " ダイヤモンドを使用しました。";
            NotEnoughCostInfo[6] = " ゴールドを獲得しました。";
            NotEnoughCostInfo[7] = "真奈が不足します。";
            NotEnoughCostInfo[8] = "メンバースロットがいっぱいになりました。 しばらく活動後、かばんに保管されます。";
            NotEnoughCostInfo[9] = "すでに同じユニットを固定召喚中です。 しばらく活動後、かばんに保管されます。";
            NotEnoughCostInfo[10] = "一定時間がかかります。";
            NotEnoughCostInfo[11] = "Gランクけは合成できません。";
            NotEnoughCostInfo[12] = "入場後5秒が過ぎると活性化されます。";
            NotEnoughCostInfo[13] = "村で行わなければなりません。";

            // The Japanese intro is broken into many more lines than the other languages, so its
            // label must fit that height.
            tutoText[0] = "帝王曆725年。\nある村に死者を蘇らせる能力を持った少女がいた。\nしかし、彼女はネクロマンサーであり、\nその少女によって復活させたのはただ、\n不死のゾンビであるだけだった\n魔神の恵みを受けた聖女であり、\nネクロマンサーに生まれたが、\n彼女は自分を聖職者だと\n勘違いして暮らしている。";
            tutoText[1] = "テュートリアル";
            tutoText[2] = "ここは主人公の村です。";
            tutoText[3] = "彼女はネクロマンサーでモンスターたちを生かして\n味方にすることができます。";
            tutoText[4] = "まずポータルをタッチしてみましょう。";
            tutoText[5] = "ポータルを通じて各ステージに移動することができます。";
            tutoText[6] = "紙面をタッチすると、移動します。以降、自動移動も可能です。";
            tutoText[7] = "モンスターの近くに行くと自動的に戦闘を開始します。";
            tutoText[8] = "墓をタッチすると、モンスターと共に戦闘することができます。";
            tutoText[9] = "村に帰還してみましょう。 村ではhpの回復が早いです。 ";
            tutoText[10] = "リリー";
            tutoText[11] = "私";
            tutoText[12] = "南側の森でモンスターを救ってくれて来たんだね。\n頼みが一つあるが、聞き入れてもらえない?";
            tutoText[13] = "君のそのうーん..その浄化する力でモンスターたちの\n真髄を救ってくれてほしいんだけどね。 ";
            tutoText[14] = "できるだけ多くのモンスターたちの魂・・・いや、\n真髄を救ってくれたら良いな。。。お小遣いもあげる。";
            tutoText[15] = "分かりました 。リリー様。神聖なイシス様の力で、\n最大限多くのモンスターたちを救ってみます!";
            tutoText[16] = "その…そう。 まず、このモンスターたちを救ってくれてごらん。\n(右上段にクエストのリストが生成されました。)";
            tutoText[17] = "まだも、真髄がかなり足りないよ。";
            tutoText[18] = "救ってくれたらする真髄がある。";
            tutoText[19] = "今回はこのモンスターたちを救ってくれてごらん。";
            tutoText[20] = "毎回ありがとう。今回もよろしく。";
            tutoText[21] = string.Empty;
            tutoText[22] = string.Empty;
            tutoText[23] = string.Empty;


            // Japanese villager lines, with index 10 set empty in each list as in the other
            // blocks.
            NPC_BongbaTextList[0] = "オートボタンを押すと、\nフィールドで自動的に狩りができる。";
            NPC_BongbaTextList[1] = "モンスターは気絶しても心配しないで。\n時間が経過すると、再び精神を取り戻すだろう。";
            NPC_BongbaTextList[2] = "天気がいい!";
            NPC_BongbaTextList[3] = "いつか私も一緒に連れてって!";
            NPC_BongbaTextList[4] = "死者を蘇らせることができるなんて.. すごい！";
            NPC_BongbaTextList[5] = "ボンバおなかすいた。";
            NPC_BongbaTextList[6] = "ボンバモンスター商店も利用して!";
            NPC_BongbaTextList[7] = "レベル20になると、モンスター商店を開いてあげる。";
            NPC_BongbaTextList[8] = "ステージ難易度が高まれば、\n高ランクのモンスターが出てくる確率が高まって。";
            NPC_BongbaTextList[9] = "モンスターの商店で購入すれば\n高いランクが出てくる確率が高くて。";
            NPC_BongbaTextList[10] = string.Empty;
            NPC_lilyTextList[0] = "ボンパの商店ではモンスターをすぐ買うことができる。\nたまに、貴重なモンスターも出ているよ。";
            NPC_lilyTextList[1] = "同じモンスターであってもランクや追加能力値がちがう。";
            NPC_lilyTextList[2] = "成長させたいモンスターがあれば\n高いランクに作れば、\n強いモンスターがなれるよ.";
            NPC_lilyTextList[3] = "モンスターたちがあなたを本当によくついているね。";
            NPC_lilyTextList[4] = "死と誕生がまさに生命ともだそうだよ。";
            NPC_lilyTextList[5] = "君の邪悪・・・いや、神聖な力で、\n呪われたモンスターたちを救ってくれて。";
            NPC_lilyTextList[6] = "ルシファー様..どうしようとあんな子供に...";
            NPC_lilyTextList[7] = "君には特別な力があるんだ。";
            NPC_lilyTextList[8] = "とても遠いところで、亀裂の兆しが見える。";
            NPC_lilyTextList[9] = "창創世神話によると、創造主が、\n'一人で'この世の中を作ったとしてい。";
            NPC_lilyTextList[10] = string.Empty;
            NPC_boyTextList[0] = "固定で連れて歩くことができたモンスターは制限的だよ。";
            NPC_boyTextList[1] = "新たなボスの難易度に挑戦すれば\nモンスターたちのレベル限界制限がさらに高まり、。";
            NPC_boyTextList[2] = "神々の試験台を通過すると、大きな補償があるが、\nだんだんとても難しくなって。";
            NPC_boyTextList[3] = "私はこの村がいい。";
            NPC_boyTextList[4] = "私も一生懸命に修練して村を守らなければならない!";
            NPC_boyTextList[5] = "その…そしてお前はイシス様の恵みを受けた子だよ.";
            NPC_boyTextList[6] = "数百年前にこの村は悪魔たちが支配したとしてね。";
            NPC_boyTextList[7] = "私も強くなれるかな?";
            NPC_boyTextList[8] = "伝説の5人が悪魔たちからこの世界に\n平和をもたらしたんだよ。";
            NPC_boyTextList[9] = "30レベルになると無限のダンジョンに\n向かう扉を開けてあげる。";
            NPC_boyTextList[10] = "難しいステージほどモンスターも\n高いランクが出る可能性が高まって。";
        }
    }
}
