using UnityEngine;

/// <summary>
/// The hall of fame: a unit number is registered once a grade-7 (G) unit of it is obtained, saved
/// in PlayerPrefs as "Collection" + unit number. A registered unit has collection level 2.
/// </summary>
public class CollectionManager : MonoBehaviour
{
    public static CollectionManager instance;

    [System.Serializable]
    public class CollectionList
    {
        public bool active;                             // registered
        public int plusLevel;                           // 1 gives no bonus; each level past 1 adds stats
    }

    /// <summary>
    /// One entry per unit number 1 to 56, read as List[unitNum - 1]. Filled in Awake from the saves.
    /// </summary>
    public CollectionList[] List;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        List = new CollectionList[56];
        for (int i = 0; i < List.Length; i++)
        {
            List[i] = new CollectionList();
            List[i].active = PlayerPrefs.GetInt("Collection" + (i + 1)) == 1;
            List[i].plusLevel = List[i].active ? 2 : 1;
        }
    }

    /// <summary>
    /// Called by every grade-7 ItemData on Start, so only the first call for a unit registers it.
    /// </summary>
    public void NewMonActive(int id)
    {
        if (!List[id - 1].active)
        {
            List[id - 1].active = true;
            List[id - 1].plusLevel = 2;
            PlayerPrefs.SetInt("Collection" + id, 1);
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[17]);
        }
    }
}
