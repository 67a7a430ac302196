/*
 * Holds the UI references for one level-up row. LevelManager fills in its icon and texts and wires
 * thisButton and sellButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUp : MonoBehaviour
{
    public Image icon;
    public Text UnitName;
    public Text nameNum;
    public Text unitDescription;
    public Text QuestDescription;

    public Text levelCount;
    public Text cost;
    public Text plushp;
    public Text plusatt;
    public Text maxHp;
    public Text attack;

    public Button thisButton;
    public Button sellButton;
}
