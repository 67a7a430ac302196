using UnityEngine;

public class Skill
{
    public int ID { get; set; }
    public string Title { get; set; }
    public int Level { get; set; }
    public Sprite Icon { get; set; }
    public string Description { get; set; }
    public string SubDescript { get; set; }



    /// <summary>
    /// Takes the values Skills.SkillsInit has just filled, icon included.
    /// </summary>
    public Skill(int id, string title, int level, Sprite icon, string description, string subDescript)
    {
        this.ID = id;
        this.Title = title;
        this.Level = level;
        this.Icon = icon;
        this.Description = description;
        this.SubDescript = subDescript;
    }

    /// <summary>
    /// An ID of -1 marks an empty skill slot, since real skills use IDs from 0 to 14.
    /// </summary>
    public Skill()
    {
        this.ID = -1;
    }
}
