/*
 * Builds a list of eight Main entries at Start and looks them up by ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainDataBase : MonoBehaviour
{
    private MainList mains;

    public List<Main> database = new List<Main>();

    private void Start()
    {
        mains = GetComponent<MainList>();
        ConstructItemDatabase();
    }

    /// <summary>
    /// A linear search that returns the first match. It returns null for an unknown ID, or for any
    /// ID before Start has filled the list.
    /// </summary>
    public Main FetchMainByID(int id)
    {
        for (int i = 0; i < database.Count; i++)
            if (database[i].ID == id)
                return database[i];
        return null;
    }

    private void ConstructItemDatabase()
    {
        // Each MainListInit(i) call comes before MainList's fields are read into a new Main, so
        // those fields reflect entry i when copied.
        for (int i = 0; i < 8; i++)
        {
            mains.MainListInit(i);
            database.Add(new Main(mains.ID, mains.Title, mains.Level, mains.MaxLevel, mains.Gold0_Dia1, mains.Cost));
        }
    }
}
