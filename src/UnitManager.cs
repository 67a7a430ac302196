using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The member units on the field, their sale, graves left by monsters and the damage-number pools.
/// </summary>
public class UnitManager : MonoBehaviour
{
    public static UnitManager instance;

    public ObjectPooler graves;                         // Grave prefabs
    // Damage numbers, each with a Text child.
    public ObjectPooler demageEnemy;                    // enemy hits on units and the player
    public ObjectPooler demagePlayer;                   // unit and player hits on enemies
    public ObjectPooler demageHeal;                     // healing

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// The member units on the field: active, tagged "Unit" and not disposable. Read afresh on each
    /// use, so a member summoned just before LevelManager.SetLevelContents gets its row.
    /// </summary>
    public GameObject[] SaveUnits
    {
        get
        {
            List<GameObject> units = new List<GameObject>();
            GameObject[] tagged = GameObject.FindGameObjectsWithTag("Unit");
            for (int i = 0; i < tagged.Length; i++)
            {
                if (!tagged[i].GetComponent<UnitFSM>().disposable)
                {
                    units.Add(tagged[i]);
                }
            }
            return units.ToArray();
        }
    }

    /// <summary>
    /// Sells the member of this unit number: it leaves the field and the members for good (as its
    /// member row's RemoveButton does, which also rebuilds the rows) and pays its level row's
    /// pluscost in gold.
    /// </summary>
    public void UnitSell(int unitNum)
    {
        for (int i = 0; i < UpgradeManager.instance.UpgradeDatas.Count; i++)
        {
            UpgradeData member = UpgradeManager.instance.UpgradeDatas[i].GetComponent<UpgradeData>();
            if (member.id == unitNum)
            {
                member.RemoveButton();
                break;
            }
        }
        CostManager.instance.AddToGold(LevelManager.instance.List[unitNum].pluscost);
    }

    public void GraveGenerate(Vector3 pos, int unitNum)
    {
        GameObject grave = graves.GetPooledObject();
        grave.transform.position = pos;
        grave.transform.localScale = Vector3.one;
        grave.SetActive(true);
        Grave graveClass = grave.GetComponent<Grave>();
        graveClass.MonNum = unitNum;
        // ResetThis starts the removal timer, so the grave must be active first.
        graveClass.ResetThis();
    }
}
