using UnityEngine;
using UnityEngine.Advertisements;

public class ADManager : MonoBehaviour
{
    public static ADManager instance;
    public int eventNum;
    public int adPass;
    private void Awake()
    {
        // Only the first ADManager becomes instance. adPass is read on every Awake, and a missing
        // key reads as 0.
        if (instance == null)
        {
            instance = this;

        }
        adPass = PlayerPrefs.GetInt("ADPass");
    }

    public void ShowRewardedAd()
    {
        // With adPass 0 a rewarded video plays, or nothing happens if it is not ready. Any other
        // value grants the reward at once without an ad; only eventNum 1 also closes the event
        // chest, as a finished ad does.
        if(adPass == 0)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);

            }
        }
        else
        {
            // eventNum 1 adds 15 dia and 2 calls SummonBonus. Other values grant nothing.
            if (eventNum == 1)
            {
                CostManager.instance.AddToDia(15);
                UIManager.instance.EventChestClose();
            }
            if (eventNum == 2)
            {
                CashShopManager.instance.SummonBonus();
            }
        }
        
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished ad grants the reward and closes the event chest. Skipped or failed
            // ads give nothing.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                if (eventNum == 1)
                {
                    CostManager.instance.AddToDia(15);

                }
                if (eventNum == 2)
                {
                    CashShopManager.instance.SummonBonus();
                }
                UIManager.instance.EventChestClose();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
