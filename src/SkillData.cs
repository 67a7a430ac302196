using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One skill shown in a skill slot. SkillManager.AddskillItem fills its texts, icon and numbers and
/// hooks thisButton to LockSkill; a locked skill is kept when the skills are rerolled.
/// </summary>
public class SkillData : MonoBehaviour
{
    public int id;
    public int slot;
    public int amount;
    public bool lockthis;

    public Text titleText;
    public Text levelText;
    public Text skillDescription;
    public Text skillSubDescript;
    public Text mpText;
    public GameObject SkillIcon;
    public GameObject mp;
    public GameObject lockImage;
    public Button thisButton;

    void Start()
    {
        // AddskillItem sets id before Start runs, so a loaded skill gets its saved lock back.
        if (PlayerPrefs.GetInt("Skill_Lock" + id) == 1)
        {
            lockthis = true;
            lockImage.SetActive(true);
        }
    }

    public void LockSkill()
    {
        if (lockthis == false)
        {
            lockthis = true;
            lockImage.SetActive(true);
        }
        else
        {
            lockthis = false;
            lockImage.SetActive(false);
        }
        // Keyed by skill id like "Skill_Level", so the lock follows the skill into whichever slot
        // the load puts it.
        PlayerPrefs.SetInt("Skill_Lock" + id, lockthis ? 1 : 0);
    }
}
