/*
 * Fills one skill's display data (ID, title, level, icon, description and sub-description) from a
 * numeric skill id. Text comes from three parallel arrays on TranslationManager.instance, and the
 * icon comes from the skillIcon array set in the inspector. SkillsInit has one branch for each id
 * from 0 to 14, and every branch makes the same assignments indexed by that id. An id outside that
 * range matches no branch, so the properties keep whatever they held before.
 * TranslationManager.instance must already exist when SkillsInit runs.
 */
using UnityEngine;

public class Skills : MonoBehaviour
{
    /// <summary>
    /// Icons indexed by skill id; SkillsInit reads skillIcon[id], so the array needs at least id+1
    /// entries for any id passed in.
    /// </summary>
    public Sprite[] skillIcon;

    /// <summary>
    /// Holds 0 by default until SkillsInit matches a branch, so an unmatched id looks the same as
    /// skill 0 here.
    /// </summary>
    public int ID { get; set; }
    public string Title { get; set; }
    /// <summary>
    /// Every branch sets this to 1; nothing in this class raises it afterwards.
    /// </summary>
    public int Level { get; set; }
    public Sprite Icon { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Secondary text line, read from skillSubDescript at the same index as the title and
    /// description.
    /// </summary>
    public string SubDescript { get; set; }
    /// <summary>
    /// Copies the entries at index id from skillName, skillDescription, skillSubDescript and
    /// skillIcon into the properties. For example, id 7 gives Title = skillName[7] and Icon =
    /// skillIcon[7]. The branches test id separately rather than as an if/else chain, but at most
    /// one can match because each compares against a different constant.
    /// </summary>
    public void SkillsInit(int id)
    {
        //몬스터 파이어볼
        if (id == 0)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            // The id is used directly as an array index, so each translation array needs an entry
            // at that position, or the access throws an IndexOutOfRangeException.
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        //추가공격력
        if (id == 1)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        //추가체력 증가 
        if (id == 2)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        //마이너스 체크
        if (id == 3)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];

        }

        //라운드 이벤트 
        if (id == 4)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        //포션 사용력 
        if (id == 5)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        //스킬 사이클 리듀스
        if (id == 6)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];

        }

        //피리 아티팩트 대량 드랍율
        if (id == 7)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        //주사위 사용량
        if (id == 8)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        //스킬 대량 등장
        if (id == 9)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        // Ids 10 and 11 have no label, but they make exactly the same assignments as the labelled
        // branches.
        if (id == 10)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        if (id == 11)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        //힐링 파이어볼
        if (id == 12)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        //빙결
        if (id == 13)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

        //전방으로
        if (id == 14)
        {
            //스킬 설명 곳에 텍스트 대설정
            this.ID = id;
            // This is the highest id handled; 15 and above fall through with nothing assigned.
            this.Title = TranslationManager.instance.skillName[id];
            this.Level = 1;
            this.Icon = skillIcon[id];
            this.Description = TranslationManager.instance.skillDescription[id];
            this.SubDescript = TranslationManager.instance.skillSubDescript[id];
        }

    }
}
