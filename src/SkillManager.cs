/*
 * Keeps six skill slots for the player, where index i of Skills and index i of Skillslots describe
 * the same slot and an ID of -1 marks a slot as empty. Start builds the slots and then restores
 * saved skills from PlayerPrefs. AddskillItem fills the first empty slot, rolls or restores the
 * skill's level, builds its UI item and turns on the matching entry in SkillCreate.activeSkills.
 * RandomSkill is the paid reroll: it takes 20 from CostManager, opens one more slot per use up to
 * six, replaces each unlocked skill in the open slots and saves. Levels are stored per skill ID,
 * while slot contents are stored per slot index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillManager : MonoBehaviour
{
    /// <summary>
    /// Set only when empty, so a second SkillManager leaves the first one as the instance.
    /// </summary>
    public static SkillManager instance;

    GameObject SkillinventoryPanel;
    GameObject SkillslotPanel;
    SkillDatabase Skilldatabase;
    public GameObject SkillinventorySlot;
    public GameObject SkillinventoryItem;

    public List<Skill> Skills = new List<Skill>();
    public List<GameObject> Skillslots = new List<GameObject>();

    public int SkillSlotAmount;
    int[] SkillSaveItemID;
    /// <summary>
    /// Number of slots a reroll may touch. Start reads it from PlayerPrefs, where a missing key
    /// gives 0, and each paid reroll raises it by one up to SkillSlotAmount.
    /// </summary>
    int skillLimit;
    /// <summary>
    /// Working values for RandomSkill only; that method resets both before it returns.
    /// </summary>
    bool notAllLock;
    int skillDataNum;

    /// <summary>
    /// Upper bounds for a roll of 1 to 10000 in RandomGrade. The smallest bound that holds the roll
    /// picks the level band, so the values must rise in this order. As set, the bands take 0.3%,
    /// 2.7%, 12%, 25%, 30%, 20% and 10% of rolls.
    /// </summary>
    public int  g_grade = 30;           // 0
    public int  s_grade = 300;          // 30
    public int  a_grade = 1500;         // 300
    public int  b_grade = 4000;         // 1500
    public int  c_grade = 7000;         // 4000
    public int  d_grade = 9000;         // 7000
    public int  e_grade = 10000;        // 9000 ~ 10000

    private void Awake()
    {
        if (instance == null)
            instance = this;
    }

    private void Start()
    {
        // SkillDatabase has to sit on the same GameObject as this component.
        Skilldatabase = GetComponent<SkillDatabase>();
        SkillSlotAmount = 6;

        SkillinventoryPanel = GameObject.Find("UI_SkillScreen");
        SkillslotPanel = GameObject.Find("SkillScroll");

        skillLimit = PlayerPrefs.GetInt("Skill_skillLimit");

        // Both lists grow together so one index names one slot; LoadSkill has to run after this
        // loop because it fills these entries.
        for (int i = 0; i < SkillSlotAmount; i++)
        {
            Skills.Add(new Skill());
            Skillslots.Add(Instantiate(SkillinventorySlot));
            Skillslots[i].GetComponent<SkillSlot>().id = i;
            Skillslots[i].transform.SetParent(SkillslotPanel.transform);
            Skillslots[i].transform.localScale = Vector3.one;
        }

        LoadSkill();

    }

    public void AddskillItem(int id, bool loadSkill)
    {
        Skill itemToAdd = Skilldatabase.FetchSkillByID(id);
        if (itemToAdd != null)
        {
            // A held ID is never added twice. Instead a random ID from 0 to 14 is tried as a fresh
            // roll, recursively, which repeats while it keeps hitting held IDs.
            if (CheckIfItemIsInInventory(itemToAdd))
            {
                for (int i = 0; i < Skills.Count; i++)
                {
                    if (Skills[i].ID == id)
                    {
                        int randomId = Random.Range(0, 15);
                        AddskillItem(randomId, false);
                        break;
                    }
                }
            }

            else
            {
                // Only the first empty slot is filled; if no slot is empty, nothing is added.
                for (int i = 0; i < Skills.Count; i++)
                {
                    if (Skills[i].ID == -1)
                    {
                        Skills[i] = itemToAdd;
                        GameObject itemObj = Instantiate(SkillinventoryItem);
                        SkillData thisSkill = itemObj.GetComponent<SkillData>();

                        //  LEVEL AJUST
                        if (loadSkill)
                        {
                            // A restored level comes from Skill_Level plus the ID, and reads 0
                            // when the key is missing.
                            itemToAdd.Level = PlayerPrefs.GetInt("Skill_Level" + id);
                        }
                        else
                        {
                            int rolledLevel = RandomGrade();

                            // Above 2 the roll is uncapped. Otherwise it is capped by main level
                            // 0; e.g. a main level of 25 and a roll of 40 give 25. A missing key
                            // reads as 1, the level the game shows.
                            if (PlayerPrefs.GetInt("StageGradeLimit") > 2)
                            {
                                Debug.Log("StageGradeLimit");
                                itemToAdd.Level = rolledLevel;
                            }
                            else if (PlayerPrefs.GetInt("MainLevel" + 0, 1) < rolledLevel) 
                            {
                                Debug.Log("MainLevel");
                                itemToAdd.Level = PlayerPrefs.GetInt("MainLevel" + 0, 1);
                            }
                            else
                            {
                                itemToAdd.Level = rolledLevel;
                            }

                        }
                        

                        // The level is keyed by skill ID, not by slot, so a later roll of the same
                        // ID replaces this value.
                        PlayerPrefs.SetInt("Skill_Level" + id, itemToAdd.Level);


                        thisSkill.id = id;
                        thisSkill.levelText.text = itemToAdd.Level.ToString();
                        thisSkill.titleText.text = itemToAdd.Title;
                        thisSkill.skillDescription.text = itemToAdd.Description;
                        thisSkill.SkillIcon.GetComponent<Image>().sprite = itemToAdd.Icon;
                        //  RARITY COLOR RANK
                        thisSkill.SkillIcon.GetComponent<Image>().color = RarityColor(itemToAdd);
                        thisSkill.amount = 1;
                        thisSkill.slot = i;

                        // The MP cost shown is ten times the level; for example, level 25 shows
                        // 250.
                        thisSkill.mpText.text = (itemToAdd.Level * 10).ToString();

                        // 패시브 이펙트 일 경우에만
                        if(id == 11 || id == 12 || id == 13 || id == 14)
                        {
                            thisSkill.mpText.text = string.Empty;
                            thisSkill.mp.gameObject.SetActive(false);
                        }

                        itemObj.transform.SetParent(Skillslots[i].transform);

                        #region UI_SKILL_SLOT
                        // activeSkills is indexed by skill ID, so it needs an entry for every ID
                        // this method can receive.
                        SkillCreate.instance.activeSkills[id].ActiveSkillButton.gameObject.SetActive(true);
                        SkillCreate.instance.activeSkills[id].ActiveSkillButton.gameObject.GetComponent<Image>().color = RarityColor(itemToAdd);

                        // 스킬 패시브 와 액티브 단계를 구분
                        SkillCreate.instance.activeSkills[id].ActiveSkillLevel = itemToAdd.Level;
                        // For example, a base damage of 4 at level 25 with a BalanceDamage of 2
                        // gives 200, which the sub-description below shows.
                        SkillCreate.instance.activeSkills[id].ActiveSkillDamage = 
                            SkillCreate.instance.activeSkills[id].ActiveSkillBaseDamage  * 
                            itemToAdd.Level * 
                            SkillCreate.instance.activeSkills[id].BalanceDamage;


                        thisSkill.skillSubDescript.text = itemToAdd.SubDescript + " " + SkillCreate.instance.activeSkills[id].ActiveSkillDamage.ToString();

                        SkillCreate.instance.ActiveSkillReady(id);
                        #endregion

                        // The listener captures this item's SkillData, so a click locks only this
                        // item.
                        thisSkill.thisButton.onClick.AddListener(delegate
                        {
                            LockthisSkill(thisSkill);
                        });

                        itemObj.transform.localPosition = Vector3.zero;
                        itemObj.transform.localScale = Vector3.one;
                        itemObj.name = itemToAdd.Title;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps a level to its band colour: 15 or less is white, and 40 falls in the band up to 45. A
    /// level above 100 keeps the transparent starting colour.
    /// </summary>
    Color RarityColor(Skill skill)
    {
        Color color = new Color32(0, 0, 0, 0);

        if (skill.Level <= 15)  // 훼리단
        {
            color = new Color32(255, 255, 255, 255);
        }
        else if (skill.Level <= 30) // 장수
        {
            color = new Color32(142, 203, 46, 255);
        }
        else if (skill.Level <= 45) // 귀족
        {
            color = new Color32(248, 214, 92, 255);
        }
        else if (skill.Level <= 60) // 영주
        {
            color = new Color32(61, 120, 230, 255);
        }
        else if (skill.Level <= 75) // 군주
        {
            color = new Color32(110, 97, 229, 255);
        }
        else if (skill.Level <= 99) // 영웅
        {
            color = new Color32(255, 119, 66, 255);
        }
        else if (skill.Level == 100) // 황제
        {
            color = new Color32(200, 31, 61, 255);
        }

        return color;

    }

    /// <summary>
    /// The checks run in order and each later match overwrites the last, so the smallest threshold
    /// holding the roll wins. A roll of 9500 passes only e_grade and gives 1. A roll of 250 ends at
    /// s_grade and gives 70 to 99, and a roll of 20 gives 100. Integer Random.Range excludes its
    /// maximum, so Range(5, 10) gives 5 to 9. A roll above e_grade leaves 0.
    /// </summary>
    int RandomGrade()
    {
        int roll = UnityEngine.Random.Range(1, 10001);    // 1 ~ 10000 사이의 숫자를 랜덤으로 골라라

        int level = 0;

        if (roll <= e_grade)
        {
            level = 1;
        }
        if (roll <= d_grade)      // 해당 범위 값을 랜덤
        {
            level = UnityEngine.Random.Range(5, 10);
        }
        if (roll <= c_grade)      // 해당 범위 값을 랜덤
        {
            level = UnityEngine.Random.Range(10, 20);
        }
        if (roll <= b_grade)      // 해당 범위 값을 랜덤
        {
            level = UnityEngine.Random.Range(20, 40);
        }
        if (roll <= a_grade)      // 해당 범위 값을 랜덤
        {
            level = UnityEngine.Random.Range(40, 70);
        }
        if (roll <= s_grade)      // 해당 범위 값을 랜덤
        {
            level = UnityEngine.Random.Range(70, 100);
        }
        if (roll <= g_grade)
        {
            level = 100;
        }


        return level;
    }

    void LockthisSkill(SkillData thisSkill)
    {
        thisSkill.LockSkill();
    }

    public void Save()
    {
        SaveSkill();
    }

    /// <summary>
    /// Matches by ID only, so any slot holding the same ID counts.
    /// </summary>
    bool CheckIfItemIsInInventory(Skill skill)
    {
        for (int i = 0; i < Skills.Count; i++)
        {
            if (Skills[i].ID == (skill.ID))
            {
                return true;
            }
        }
        return false;
    }

    public void RandomSkill()
    {
        SoundManager.instance.UIButtonSound();

        //  락 체크
        for (int i = 0; i < Skillslots.Count; i++)
        {
            
            // notAllLock becomes true if any slot holds an unlocked skill. Empty slots are counted
            // separately: while one is left, a reroll can still open it.
            if(Skillslots[i].transform.GetComponentInChildren<SkillData>() != null)
            {
                if(Skillslots[i].transform.GetComponentInChildren<SkillData>().lockthis == false)
                {
                    notAllLock = true;
                }
            }
            else
            {
                skillDataNum += 1;
            }
        }

        // 수정 전에는 스킬이 없으면 lock이 false되었고 데이터가 없으면 true로 주어지는 문제가 있어서 이부분을 바꿔줌
        if(skillDataNum > 0)
        {
            // An empty slot allows a reroll even when every filled slot is locked, since the
            // reroll can fill it.
            notAllLock = true;
            skillDataNum = 0;
        }


        if (notAllLock)
        {
            if (CostManager.instance.diacost >= 20)
            {
                // Opening happens before the replace loop, so the first paid reroll works on slot
                // 0 only and the sixth reaches all six.
                if (skillLimit < SkillSlotAmount)
                {
                    skillLimit += 1;
                    CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[16]);
                    PlayerPrefs.SetInt("Skill_skillLimit", skillLimit);
                }
                else
                {
                    skillLimit = SkillSlotAmount;
                }

                UIManager.instance.skillResetInfo.SetActive(false);
                CostManager.instance.SubToDia(20);

                // 확인 로직
                QuestManager.instance.SkillResetCount();

                // Each unlocked skill has its button hidden and its Skills entry cleared before
                // AddskillItem runs. The first empty slot is then normally this one, and the
                // removed ID may be rolled again.
                for (int i = 0; i < skillLimit; i++)
                {
                    if (Skillslots[i].transform.GetComponentInChildren<SkillData>() != null)
                    {
                        if (Skillslots[i].transform.GetComponentInChildren<SkillData>().lockthis == false)
                        {
                            SkillCreate.instance.activeSkills[Skillslots[i].transform.GetComponentInChildren<SkillData>().id].ActiveSkillButton.gameObject.SetActive(false);
                            SkillCreate.instance.PassiveSkillOff(Skillslots[i].transform.GetComponentInChildren<SkillData>().id);

                            Destroy(Skillslots[i].GetComponentInChildren<SkillData>().gameObject);

                            Skills[i] = new Skill();
                            int randomId = UnityEngine.Random.Range(0, 15);
                            AddskillItem(randomId, false);
                        }
                    }
                    else
                    {
                        int randomId = UnityEngine.Random.Range(0, 15);
                        AddskillItem(randomId, false);
                    }
                }
                // Only slot IDs and amounts are written here; AddskillItem has already stored each
                // level.
                Save();
            }
            else
            {
                CostManager.instance.NotEnoughCost(TranslationManager.instance.textInfo[10]);
            }
        }
        else
        {
            CostManager.instance.NotEnoughCost(TranslationManager.instance.textInfo[29]);
        }

        // Both are fields, so they must be cleared for the next call to start from false and 0.
        notAllLock = false;
        skillDataNum = 0;
    }



    /// <summary>
    /// Clears the first slot holding the ID and destroys that slot's first child as its item.
    /// Nothing is saved here, so the change lasts only after a later Save.
    /// </summary>
    public void RemoveItem(int id)
    {
        Skill itemToRemove = Skilldatabase.FetchSkillByID(id);
        for (int i = 0; i < Skills.Count; i++)
        {
            if (Skills[i].ID != -1)
            {
                if (Skills[i].ID == id)
                {
                    Destroy(Skillslots[i].transform.GetChild(0).gameObject);

                    SkillCreate.instance.activeSkills[id].ActiveSkillButton.gameObject.SetActive(false);

                    Skills[i] = new Skill();
                    break;
                }
            }
        }

    }

    /// <summary>
    /// Writes every slot's ID, including -1 for empty ones, so LoadSkill can tell an empty slot
    /// from an unsaved one.
    /// </summary>
    private void SaveSkill()
    {
        for (int i = 0; i < SkillSlotAmount; i++)
        {
            PlayerPrefs.SetInt("SkillManager" + i, Skills[i].ID);
            if (Skills[i].ID != -1)
            {


                SkillData thisSkill = Skillslots[i].transform.GetComponentInChildren<SkillData>();
                if (thisSkill != null)
                {
                    PlayerPrefs.SetInt("SkillAmount" + i, thisSkill.amount);
                }

            }
        }
    }

    /// <summary>
    /// AddskillItem fills the first empty slot, so saved gaps close up. For example, if slot 0 was
    /// saved as -1 and slot 1 as ID 7, skill 7 loads into slot 0. The saved amount is the 1 that
    /// AddskillItem sets, so each slot adds one skill.
    /// </summary>
    private void LoadSkill()
    {
        for (int i = 0; i < SkillSlotAmount; i++)
        {
            if (PlayerPrefs.HasKey("SkillManager" + i))
            {
                if (PlayerPrefs.GetInt("SkillManager" + i) != -1)
                {
                    int amount = PlayerPrefs.GetInt("SkillAmount" + i);
                    for (int j = 0; j < amount; j++)
                    {
                        UIManager.instance.skillResetInfo.SetActive(false);
                        AddskillItem(PlayerPrefs.GetInt("SkillManager" + i), true);
                    }
                }
            }

        }

    }
}
