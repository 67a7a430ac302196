using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The wallet: gold (goldcost) and diamonds (diacost), saved in PlayerPrefs as "Gold" and "Dia" on
/// every change. Also shows the short notices and the floating reward messages.
/// </summary>
public class CostManager : MonoBehaviour
{
    public static CostManager instance;

    public int goldcost;
    public int diacost;

    public Text goldText;
    public Text diaText;

    // TextInfoScreen panel
    public GameObject infoScreen;
    public Text infoText;
    // NotEnoughCost panel
    public GameObject notEnoughScreen;
    public Text notEnoughText;
    // AddAniText floating message
    public GameObject aniTextScreen;
    public Text aniText;

    public ObjectPooler plusGolds;                      // "+gold" popups, each with a Text child
    public ObjectPooler plusDias;                       // "+dia" popups, each with a Text child
    /// <summary>
    /// Where the next diamond reward shows. An event chest sets itself here; after each reward it
    /// goes back to the player.
    /// </summary>
    public Transform DiaPos;

    Transform player;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        // Loaded here so other scripts read the saved amounts from their own Start on.
        goldcost = PlayerPrefs.GetInt("Gold");
        diacost = PlayerPrefs.GetInt("Dia");
    }

    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        DiaPos = player;
        UpdateCostText();
    }

    public void AddToGold(int amount)
    {
        goldcost += amount;
        SaveCost();
    }

    public void SubToGold(int amount)
    {
        goldcost -= amount;
        SaveCost();
    }

    public void AddToDia(int amount)
    {
        diacost += amount;
        SaveCost();

        GameObject newDia = plusDias.GetPooledObject();
        newDia.transform.position = new Vector3(DiaPos.position.x, DiaPos.position.y + 2f, DiaPos.position.z);
        newDia.GetComponentInChildren<Text>().text = "+" + amount;
        newDia.SetActive(true);
        DiaPos = player;

        AddAniText(CostText(TranslationManager.instance.NotEnoughCostInfo[4], amount));
    }

    public void SubToDia(int amount)
    {
        diacost -= amount;
        SaveCost();
        AddAniText(CostText(TranslationManager.instance.NotEnoughCostInfo[5], amount));
    }

    /// <summary>
    /// Shows a "+gold" popup over the player and the gold message. The gold itself is added by
    /// AddToGold.
    /// </summary>
    public void AddAni(int amount)
    {
        GameObject newGold = plusGolds.GetPooledObject();
        newGold.transform.position = new Vector3(player.position.x, player.position.y + 3f, player.position.z);
        newGold.GetComponentInChildren<Text>().text = "+" + amount;
        newGold.SetActive(true);

        AddAniText(CostText(TranslationManager.instance.NotEnoughCostInfo[6], amount));
    }

    public void AddAniText(string text)
    {
        aniTextScreen.SetActive(true);
        aniText.text = text;
        StartCoroutine(ScreenTime(aniTextScreen, 1.5f));
    }

    public void TextInfoScreen(string text)
    {
        infoScreen.SetActive(true);
        infoText.text = text;
        StartCoroutine(ScreenTime(infoScreen, 2f));
    }

    public void NotEnoughCost(string text)
    {
        notEnoughScreen.SetActive(true);
        notEnoughText.text = text;
        StartCoroutine(ScreenTime(notEnoughScreen, 2f));
    }

    // How many messages each panel has shown.
    Dictionary<GameObject, int> showings = new Dictionary<GameObject, int>();

    IEnumerator ScreenTime(GameObject screen, float time)
    {
        showings.TryGetValue(screen, out int showing);
        showings[screen] = ++showing;
        yield return new WaitForSeconds(time);
        // A newer message on the same panel keeps it up for its own full time.
        if (showings[screen] == showing)
        {
            screen.SetActive(false);
        }
    }

    void SaveCost()
    {
        PlayerPrefs.SetInt("Gold", goldcost);
        PlayerPrefs.SetInt("Dia", diacost);
        UpdateCostText();
    }

    void UpdateCostText()
    {
        goldText.text = goldcost.ToString();
        diaText.text = diacost.ToString();
    }

    /// <summary>
    /// NotEnoughCostInfo slots 4 to 6 are fragments: the Korean and Japanese ones follow the
    /// amount, the English ones hold a "()" marker where it goes.
    /// </summary>
    string CostText(string text, int amount)
    {
        if (text.Contains("()"))
        {
            return text.Replace("()", amount.ToString());
        }
        return amount + text;
    }
}
