/*
 * Drives one gamble-shop slot that can be bought only once. The sold state is kept in PlayerPrefs
 * under "GambleSlot" plus the slot number. Start greys out slots already bought, and
 * AddthisGambleItem checks inventory space before charging 10 diamonds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GambleData : MonoBehaviour
{
    public int slot;
    public int id;
    public Image iconImage;

    public Button thisBuyButton;
    public Text cost;

    Inventory inv;
    // Start is called before the first frame update
    void Start()
    {
        inv = GameObject.Find("Inventory").GetComponent<Inventory>();

        if(PlayerPrefs.GetInt("GambleSlot" + slot) == 1)
        {
            iconImage.color = new Color32(255, 255, 255, 0);
            thisBuyButton.interactable = false;
        }
    }

    public void AddthisGambleItem()
    {
        Debug.Log(Inventory.instance.items.Count);
        // Inventory space is checked first, so no diamonds are spent on an item that has nowhere
        // to go.
        if (Inventory.instance.curslotAmount == Inventory.instance.slotAmount)
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[9]);
        }
        else if(CostManager.instance.diacost >= 10)
        {
            CostManager.instance.SubToDia(10);
            inv.AddItem(id, true, false, 1, 0);
            // This saved flag makes Start disable the slot again on later loads.
            PlayerPrefs.SetInt("GambleSlot" + slot, 1);
            iconImage.color = new Color32(255, 255, 255, 0);
            thisBuyButton.interactable = false;
            GambleManager.instance.AllBuyItems();
        }
        else
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[10]);
        }
    }
}
