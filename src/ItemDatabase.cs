/*
 * Builds a list of Item records on Start by asking the sibling Units component to load each index
 * in turn and copying its fields. Lookups by ID are then served from that list.
 */
using System.Collections.Generic;
using UnityEngine;


public class ItemDatabase : MonoBehaviour
{
    private Units units;

    private string jsonstring1;
    private string path;
    private string jsonstring;

    public List<Item> database = new List<Item>();

    void Start()
    {
        units = GetComponent<Units>();
        ConstructItemDatabase();

    }
    public Item FetchItemByID(int id)
    {
        // Linear search that returns the first Item with a matching ID, or null when none matches.
        for (int i = 0; i < database.Count; i++)
        {
            if (database[i].ID == id)
            {
                return database[i];
            }

        }
        return null;
    }

    void ConstructItemDatabase()
    {
        // Runs Units.Length + 1 times, so indexes 0 through Length each add one entry.
        for (int i = 0; i < SummonManager.instance.Units.Length+1; i++)
        {
            units.UnitsInit(i);
            database.Add(new Item(units.ID, units.Title, units.Att, units.Hp, units.Description, units.Rarity, units.Slug, units.GambleTeir));
        }

    }
}
