using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cash shop. Nothing is bought here; it holds the summon bonus given by a rewarded ad and the
/// gold bonus text.
/// </summary>
public class CashShopManager : MonoBehaviour
{
    public static CashShopManager instance;

    /// <summary>
    /// Seconds left of the summon bonus. While above 0, units entering the bag come one grade
    /// higher (read by Inventory.AddItem).
    /// </summary>
    public int summonBonusTime;

    public Text goldBonusText;
    public int goldBonus;                               // gold per stage grade shown by AddGoldBonusText

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Starts the 300 s summon bonus, or restarts it if it is running.
    /// </summary>
    public void SummonBonus()
    {
        bool running = summonBonusTime > 0;
        summonBonusTime = 300;
        if (!running)
        {
            StartCoroutine(SummonBonusTime());
        }
    }

    IEnumerator SummonBonusTime()
    {
        yield return new WaitForSeconds(1f);
        summonBonusTime--;
        if (summonBonusTime > 0)
        {
            StartCoroutine(SummonBonusTime());
        }
    }

    /// <summary>
    /// The gold bonus grows with the current stage grade, e.g. grade 3 with goldBonus 1000 shows
    /// 3000.
    /// </summary>
    public void AddGoldBonusText()
    {
        goldBonusText.text = (StageManager.instance.curstageGrade * goldBonus).ToString();
    }
}
