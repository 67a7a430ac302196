using UnityEngine;

/// <summary>
/// Counts progress for the quests in TranslationManager.questDescription that have a counter, saves
/// each count in PlayerPrefs as "QuestCount" + quest number and shows them in QuestItem rows.
/// </summary>
public class QuestManager : MonoBehaviour
{
    public static QuestManager instance;

    public GameObject questItem;                        // QuestItem row prefab
    public GameObject scroll;                           // rows are placed under it

    // Quest numbers (questDescription index) with a counter below, and the goal each text names.
    int[] questNum = { 0, 1, 3, 4, 5, 6 };
    int[] questGoal = { 300, 300, 5, 5, 50, 5 };
    QuestItem[] rows;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Needs TranslationManager's Start to have run first, as it fills questDescription.
    /// </summary>
    void Start()
    {
        rows = new QuestItem[questNum.Length];
        for (int i = 0; i < questNum.Length; i++)
        {
            GameObject row = Instantiate(questItem);
            // SetParent keeps world scale, so local scale is reset to 1 afterwards.
            row.transform.SetParent(scroll.transform);
            row.transform.localScale = Vector3.one;
            rows[i] = row.GetComponent<QuestItem>();
            UpdateRow(i);
        }
    }

    public void EnemyDeadCount()
    {
        AddCount(0);
    }

    public void SummonCount()
    {
        AddCount(1);
    }

    public void NECUpCount()
    {
        AddCount(2);
    }

    public void SkillResetCount()
    {
        AddCount(3);
    }

    public void StageCount()
    {
        AddCount(4);
    }

    public void MixSuccessCount()
    {
        AddCount(5);
    }

    void AddCount(int row)
    {
        PlayerPrefs.SetInt("QuestCount" + questNum[row], PlayerPrefs.GetInt("QuestCount" + questNum[row]) + 1);
        UpdateRow(row);
    }

    void UpdateRow(int row)
    {
        rows[row].QuestDescription.text = TranslationManager.instance.questDescription[questNum[row]];
        rows[row].curcount.text = PlayerPrefs.GetInt("QuestCount" + questNum[row]).ToString();
        rows[row].count.text = questGoal[row].ToString();
    }
}
