/*
 * Holds the UI references for one quest row (icon, dia, cost and description texts, buttons,
 * counts) and contains no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestItem : MonoBehaviour
{
    public Image icon;

    public Image dia;
    public Text cost;
    public Text pluscost;
    public Text unitDescription;
    public Text QuestDescription;

    public Button thisButton;
    public Button plusUpButton;

    public Text count;
    public Text curcount;
}
