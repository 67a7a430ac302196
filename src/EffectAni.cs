/*
 * Controls a sprite effect. Public methods fire the animator's "Change" trigger, forward damage to
 * the linked skill, or hide an assigned object. Each physics step sets the sprite's draw order
 * from its local height.
 */
using UnityEngine;

public class EffectAni : MonoBehaviour
{
    Animator effani;
    SpriteRenderer spr;
    public GameObject thisObj;
    public ActiveSkill activeSkill;

    private void Start()
    {
        effani = GetComponent<Animator>();
        spr = gameObject.GetComponent<SpriteRenderer>();
    }

    public void changeAni()
    {
        effani.SetTrigger("Change");
    }

    public void SkillDamage()
    {
        activeSkill.SkillDamage();
    }

    public void selfDestroy()
    {
        thisObj.gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        // Scaling by ten before truncating keeps tenth-unit height steps distinct. For example, y
        // 0.35 becomes 3.5, giving order -3, so lower objects draw on top.
        float local_postion_y = this.transform.localPosition.y * 10;
        spr.sortingOrder = -(int)local_postion_y;
    }
}
