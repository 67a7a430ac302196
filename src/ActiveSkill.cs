using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on an active skill effect. SkillCreate.ActiveSkillAni sets damage, skillDamage and skillId
/// as it spawns the effect, and the effect's animation calls SkillDamage through EffectAni at the
/// moment it strikes.
/// </summary>
public class ActiveSkill : MonoBehaviour
{
    public int damage;
    public bool skillDamage;
    public int skillId;
    public float range = 1.5f;

    /// <summary>
    /// Hits every living "Enemy" within range of the effect, the same way a player attack does.
    /// </summary>
    public void SkillDamage()
    {
        // Only an effect spawned by SkillCreate deals damage.
        if (skillDamage)
        {
            GameObject[] Enemys = GameObject.FindGameObjectsWithTag("Enemy");
            for (int i = 0; i < Enemys.Length; i++)
            {
                UnitFSM fsm = Enemys[i].GetComponent<UnitFSM>();
                if (!fsm.dead && Vector3.Distance(transform.position, Enemys[i].transform.position) <= range)
                {
                    Enemys[i].GetComponent<PlayerParams>().SetEnemyAttack(damage);

                    GameObject obj = UnitManager.instance.demagePlayer.GetPooledObject();
                    obj.SetActive(true);
                    obj.GetComponentInChildren<Text>().text = string.Empty + Mathf.Round(damage);
                    obj.transform.position = new Vector3(Enemys[i].transform.position.x, Enemys[i].transform.position.y + 1.00f, Enemys[i].transform.position.z);

                    // 눈보라 (blizzard) also slows the enemies it hits.
                    if (skillId == 2)
                    {
                        fsm.Freeze();
                    }
                }
            }
        }
    }
}
