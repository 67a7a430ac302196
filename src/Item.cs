using UnityEngine;

public class Item
{
    public int ID { get; set; }
    public string Title { get; set; }
    public int Att { get; set; }
    public int Hp { get; set; }
    public int GambleTeir { get; set; }
    public Sprite Sprite { get; set; }



    /// <summary>
    /// Loads the sprite from Resources at "Sprites/Units/&lt;slug&gt;"; Resources.Load returns null
    /// when no sprite exists at that path. The description and rarity are not kept, since nothing
    /// reads them from an Item.
    /// </summary>
    public Item(int id, string title, int att, int hp, string description, int rarity, string slug, int gambleTeir)
    {
        this.ID = id;
        this.Title = title;
        this.Att = att;
        this.Hp = hp;
        this.GambleTeir = gambleTeir;
        this.Sprite = Resources.Load<Sprite>("Sprites/Units/" + slug);
    }

    /// <summary>
    /// An ID of -1 marks an empty slot, since real units use IDs from 0 up.
    /// </summary>
    public Item()
    {
        this.ID = -1;
    }
}
