using UnityEngine;

/// <summary>
/// Effect pools shared by the player and the units. Each pooled effect needs a SpriteRenderer.
/// </summary>
public class EffectList : MonoBehaviour
{
    public static EffectList instance;

    public ObjectPooler deadEffect;                     // shown on a fallen unit or player
    public ObjectPooler summonEffect;                   // shown where a unit or grave appears or leaves
    public ObjectPooler[] effectList;                   // hit effects, indexed by effectListId

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
}
