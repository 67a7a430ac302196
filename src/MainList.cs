/*
 * Component that fills in one upgrade item's fields from a fixed table keyed by id, taking the
 * title from TranslationManager.instance.mainName at the same index. Ids 0 to 3 are paid in gold
 * (Gold0_Dia1 0) and ids 4 to 7 in diamonds (1), and every one starts at level 1.
 */
using UnityEngine;

public class MainList : MonoBehaviour
{
    public int ID { get; set; }
    public Sprite Icon { get; set; }
    public string Title { get; set; }
    public int Level { get; set; }
    public int MaxLevel { get; set; }
    public int Gold0_Dia1 { get; set; }
    public int Cost { get; set; }


    /// <summary>
    /// Only ids 0 to 7 are handled. Any other id leaves every property as it was (0 or null on a
    /// fresh component).
    /// </summary>
    public void MainListInit(int id)
    {

        // Id 0 alone has a cap of 100 and a base cost of 10. Its title lookup, like every one
        // below, needs mainName to hold at least id + 1 entries.
        if (id == 0)
        {
            ID = id;
            Title = TranslationManager.instance.mainName[id];
            Level = 1;
            MaxLevel = 100;
            Gold0_Dia1 = 0;
            Cost = 10;
        }

        // Ids 1, 2 and 3 share a cap of 1000 and a base cost of 20.
        if (id == 1)
        {
            ID = id;
            Title = TranslationManager.instance.mainName[id];
            Level = 1;
            MaxLevel = 1000;
            Gold0_Dia1 = 0;
            Cost = 20;
        }

        if (id == 2)
        {
            ID = id;
            Title = TranslationManager.instance.mainName[id];
            Level = 1;
            MaxLevel = 1000;
            Gold0_Dia1 = 0;
            Cost = 20;
        }

        if (id == 3)
        {
            ID = id;
            Title = TranslationManager.instance.mainName[id];
            Level = 1;
            MaxLevel = 1000;
            Gold0_Dia1 = 0;
            Cost = 20;
        }

        // Ids 4 to 7 share a cap of 20 and a base cost of 10, charged in diamonds.
        if (id == 4)
        {
            ID = id;
            Title = TranslationManager.instance.mainName[id];
            Level = 1;
            MaxLevel = 20;
            Gold0_Dia1 = 1;
            Cost = 10;
        }

        if (id == 5)
        {
            ID = id;
            Title = TranslationManager.instance.mainName[id];
            Level = 1;
            MaxLevel = 20;
            Gold0_Dia1 = 1;
            Cost = 10;
        }

        if (id == 6)
        {
            ID = id;
            Title = TranslationManager.instance.mainName[id];
            Level = 1;
            MaxLevel = 20;
            Gold0_Dia1 = 1;
            Cost = 10;
        }

        if (id == 7)
        {
            ID = id;
            Title = TranslationManager.instance.mainName[id];
            Level = 1;
            MaxLevel = 20;
            Gold0_Dia1 = 1;
            Cost = 10;
        }
    }

}
