/*
 * Plain data for one upgrade item: its level, level cap, base price and currency flag, with an
 * icon loaded by ID.
 */
using UnityEngine;

public class Main
{
    public int ID { get; set; }
    public Sprite Icon { get; set; }
    public string Title { get; set; }
    public int Level { get; set; }
    public int MaxLevel { get; set; }
    public int Gold0_Dia1 { get; set; }
    public int Cost { get; set; }



    public Main (int id, string title, int level, int maxLevel, int gold0_Dia1, int cost)
    {
        this.ID = id;
        // Resources.Load returns null when no sprite exists at that path, which leaves Icon null.
        this.Icon = Resources.Load<Sprite>("Sprites/Items/" + id);
        this.Title = title;
        this.Level = level;
        this.MaxLevel = maxLevel;
        this.Gold0_Dia1 = gold0_Dia1;
        this.Cost = cost;
    }

    public Main()
    {
        this.ID = -1;
    }
}
