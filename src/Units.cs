using UnityEngine;

/// <summary>
/// Carries the same fields as Item, as a component. ItemDatabase fills it once per unit number.
/// </summary>
public class Units : MonoBehaviour
{
    public int ID { get; set; }
    public string Title { get; set; }
    public int Att { get; set; }
    public int Hp { get; set; }
    public string Description { get; set; }
    public int Rarity { get; set; }
    public string Slug { get; set; }
    public int GambleTeir { get; set; }

    /// <summary>
    /// Gamble tier (1 to 10) by unit number; 0 is the empty unit. GambleManager reads units 1 to 55
    /// by tier, so each tier from 1 to 10 must appear there at least once.
    /// </summary>
    private static readonly int[] teir =
    {
        0,
        1, 1, 2, 3, 4, 5, 5, 6, 6, 7,           // 1 to 10: the stage monsters, area by area
        7, 8, 8, 9, 9, 10, 10, 2, 3, 4,         // 11 to 20
        5, 6, 7, 8, 9, 10, 3, 4, 6, 5,          // 21 to 30
        10, 10, 9, 9, 10, 8, 8, 9, 4, 1,        // 31 to 40: gods, then the undead
        3, 7, 10, 10, 1, 1, 2, 3, 4, 6,         // 41 to 50: knights from 45
        7, 8, 8, 7, 9, 10                       // 51 to 56: the legends
    };

    /// <summary>
    /// Fills every property for ids 0 to 56. Title indexes unitName, so it needs 57 entries. There is
    /// no unit description in TranslationManager, so Description stays empty.
    /// </summary>
    public void UnitsInit(int id)
    {
        ID = id;
        Title = TranslationManager.instance.unitName[id];
        GambleTeir = teir[id];
        // Stats grow with the square of the tier: tier 1 has 6 attack and 40 HP, tier 10 has 600
        // and 4000.
        Att = 6 * GambleTeir * GambleTeir;
        Hp = 40 * GambleTeir * GambleTeir;
        Description = string.Empty;
        // Two tiers a rarity step, from 1 to 5.
        Rarity = (GambleTeir + 1) / 2;
        Slug = id.ToString();
    }
}
