/*
 * Holds the UI references for one main-upgrade row: title, level and cost, paired current and
 * next-value texts, its curLevel and a button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainData : MonoBehaviour
{
    public Image icon;
    public Text title, level;
    public Image costIcon;
    public Text cost, necAtt, necHp;
    public Text necNextAtt, necNextHp, necMpAmount, necNextMpAmount, necMpRe, necNextMpRe;
    public Text necHpRe, necNextHpRe, necAttSpeed, necNextAttSpeed, necMoveSpeed, necNextMoveSpeed;
    public Text soulSlotMax, soulNextSlotMax, soulSummonTime, soulNextSummonTime;
    public int curLevel;

    public Button thisButton;
}
