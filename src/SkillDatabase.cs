using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// At Start, builds the fifteen Skill entries (ids 0 to 14) by loading each index through Skills.
/// </summary>
public class SkillDatabase : MonoBehaviour
{
    private Skills skills;

    public List<Skill> database = new List<Skill>();

    private void Start()
    {
        // Skills must sit on this same GameObject.
        skills = GetComponent<Skills>();
        ConstructSkillDatabase();
    }

    /// <summary>
    /// Linear search. Returns null when no ID matches or before Start has filled the list.
    /// </summary>
    public Skill FetchSkillByID(int id)
    {
        for (int i = 0; i < database.Count; i++)
            if (database[i].ID == id)
                return database[i];
        return null;
    }

    private void ConstructSkillDatabase()
    {
        for (int i = 0; i < 15; i++)
        {
            // SkillsInit overwrites the shared fields, so they are copied immediately after each
            // call.
            skills.SkillsInit(i);
            database.Add(new Skill(skills.ID, skills.Title, skills.Level, skills.Icon, skills.Description, skills.SubDescript));
        }
    }
}
