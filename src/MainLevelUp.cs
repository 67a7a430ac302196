/*
 * Holds the Inspector-assigned image, texts and button of one level-up panel, and contains no
 * logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainLevelUp : MonoBehaviour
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
}
