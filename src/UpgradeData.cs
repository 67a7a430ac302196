using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One member row: the unit's grade and extra stats, which it gives to its unit on the field. It is
/// saved under its unit number ("Member" + id = 1 and the "Member_*" keys), since a kind of unit is
/// a member at most once.
/// </summary>
public class UpgradeData : MonoBehaviour
{
    public Item item;
    public int id;
    public int ranGrade;
    public int attPlus;
    public int hpPlus;
    public int hpRe;
    public int attSpeed;
    public int moveSpeed;

    public Image iconImage;
    public Text nameText;
    public Text tier;

    /// <summary>
    /// What each skill adds while it is on, by skill id: 5 and 13 add attack, 7 and 14 add HP.
    /// </summary>
    private int[] skillPlus = new int[15];

    void Start()
    {
        iconImage.sprite = item.Sprite;
        nameText.text = item.Title;
        UnitUpdate();
    }

    /// <summary>
    /// Fills the member screen with this unit. AbilityReceive.UpgradeButton raises ranGrade and
    /// calls this again, so the new grade also reaches the unit and the save here.
    /// </summary>
    public void AbilityReceiveButton()
    {
        SoundManager.instance.UIButtonSound();
        UnitUpdate();
        UIManager.instance.UnitAbilityScreen.SetActive(true);
        AbilityReceive abilityOject = UIManager.instance.UnitAbilityScreen.GetComponent<AbilityReceive>();

        int returnatt = Inventory.instance.CalculateAB(item.Att, 1, ranGrade);
        int returnhp = Inventory.instance.CalculateAB(item.Hp, 1, ranGrade);
        // The collection bonus is added as in the bag: 100 attack and 200 HP per level past 1.
        returnatt += (CollectionManager.instance.List[id - 1].plusLevel - 1) * 100;
        returnhp += (CollectionManager.instance.List[id - 1].plusLevel - 1) * 200;
        abilityOject.attText.text = returnatt.ToString();
        abilityOject.hpText.text = returnhp.ToString();
        abilityOject.plusattText.text = attPlus.ToString();
        abilityOject.plushpText.text = hpPlus.ToString();
        abilityOject.plusSkillattText.text = (skillPlus[5] + skillPlus[13]).ToString();
        abilityOject.plusSkillhpText.text = (skillPlus[7] + skillPlus[14]).ToString();
        abilityOject.nameText.text = item.Title;
        abilityOject.gradeText.text = ItemData.GradeText(ranGrade);
        abilityOject.levelText.text = 1.ToString();
        abilityOject.gradeText.color = ItemData.RarityColor(ranGrade);
        abilityOject.nameText.color = ItemData.RarityColor(ranGrade);
        abilityOject.UpgradeIcon.sprite = item.Sprite;
        abilityOject.id = id;
        abilityOject.ranGrade = ranGrade;
        // The next grade costs 50 diamonds per grade held, e.g. 150 to go from C to B.
        abilityOject.diaCost = ranGrade * 50;
        abilityOject.costText.text = abilityOject.diaCost.ToString();

        // Labels come from unitAB[1..5]; stats that are zero are left out, as in the bag.
        string abilityInformation = "<color=#FFFB69FF>" + TranslationManager.instance.unitAB[0] + "</color>";
        int[] abilities = { attPlus, hpPlus, hpRe, attSpeed, moveSpeed };
        for (int i = 0; i < abilities.Length; i++)
        {
            if (abilities[i] != 0)
            {
                abilityInformation += "\n" + TranslationManager.instance.unitAB[i + 1] + abilities[i].ToString();
            }
        }
        abilityOject.AbilityText.text = abilityInformation;
        abilityOject.upgradeData = this;
    }

    /// <summary>
    /// Takes the unit off the field and out of the members; a removed member is gone for good.
    /// </summary>
    public void RemoveButton()
    {
        PlayerPrefs.SetInt("Member" + id, 0);
        GameObject unit = FindUnit();
        if (unit != null)
        {
            unit.SetActive(false);
        }
        UpgradeManager.instance.UpgradeDatas.Remove(gameObject);
        UpgradeManager.instance.curUpgradeSlot--;
        UpgradeManager.instance.SortOfUpgradeData();
        LevelManager.instance.SetLevelContents();
        Destroy(gameObject);
    }

    /// <summary>
    /// Keeps what skill skillId adds, to show it on the member screen. SkillCreate gives the bonus to
    /// the units itself, with the skill's ActiveSkillDamage.
    /// </summary>
    public void PlusHPATTUpdate(int skillId, bool onOff)
    {
        if (onOff)
        {
            skillPlus[skillId] = SkillCreate.instance.activeSkills[skillId].ActiveSkillDamage;
        }
        else
        {
            skillPlus[skillId] = 0;
        }
    }

    /// <summary>
    /// Shows the grade, gives the grade and extra stats to the unit on the field and saves the
    /// member.
    /// </summary>
    void UnitUpdate()
    {
        tier.text = ItemData.GradeText(ranGrade);
        tier.color = ItemData.RarityColor(ranGrade);
        nameText.color = ItemData.RarityColor(ranGrade);

        GameObject unit = FindUnit();
        if (unit != null)
        {
            PlayerParams unitParams = unit.GetComponent<PlayerParams>();
            UnitFSM fsm = unit.GetComponent<UnitFSM>();
            unitParams.grade = ranGrade;
            unitParams.attackMinReceive = Inventory.instance.CalculateAB(item.Att, 1, ranGrade);
            unitParams.maxHpReceive = Inventory.instance.CalculateAB(item.Hp, 1, ranGrade);
            unitParams.attackMinPlusReceive = attPlus;
            unitParams.maxHpPlusReceive = hpPlus;
            unitParams.HPReReceive = hpRe;
            unitParams.InitParams();
            if (unitParams.godTier != null)
            {
                unitParams.godTier.SetActive(ranGrade == 7);
            }
            fsm.attackAniSpeed = attSpeed;
            fsm.moveAniSpeed = moveSpeed;
            fsm.movePlusSpeed = moveSpeed;
        }

        PlayerPrefs.SetInt("Member" + id, 1);
        PlayerPrefs.SetInt("Member_Grade" + id, ranGrade);
        PlayerPrefs.SetInt("Member_attPlus" + id, attPlus);
        PlayerPrefs.SetInt("Member_hpPlus" + id, hpPlus);
        PlayerPrefs.SetInt("Member_hpRe" + id, hpRe);
        PlayerPrefs.SetInt("Member_attSpeed" + id, attSpeed);
        PlayerPrefs.SetInt("Member_moveSpeed" + id, moveSpeed);
    }

    /// <summary>
    /// This member's unit on the field: the lasting one of its kind, not a one-time summon. A member
    /// whose unit is not out returns null.
    /// </summary>
    GameObject FindUnit()
    {
        GameObject[] Units = GameObject.FindGameObjectsWithTag("Unit");
        for (int i = 0; i < Units.Length; i++)
        {
            if (Units[i].GetComponent<PlayerParams>().unitNum == id && !Units[i].GetComponent<UnitFSM>().disposable)
            {
                return Units[i];
            }
        }
        return null;
    }
}
