/*
 * Holds the icon and texts for tier and before/after attack and HP values.
 */
using UnityEngine;
using UnityEngine.UI;


public class TierUp : MonoBehaviour
{
    public Image icon;
    public Text curTier;
    public Text previousAtt;
    public Text nextAtt;
    public Text previousHp;
    public Text nextHp;
    public Text AddAbililty;
}
