/*
 * Runs a nine-slot mixing box: every unit placed in it must match the tier and id held in
 * firstTier and firstId, and the number of matching units sets a success chance shown in
 * probabilitytext. ProbabilityAdd recounts the box, and ProbabilitySub steps the stored count down
 * by one; both use the same count-to-chance table. MixtheUnits checks the contents again and rolls
 * against the chance. On a roll it takes the units out of the inventory whether it succeeds or
 * fails, and adds one unit of the same id and tier on success. It then calls ClosetheMixBox, which
 * empties the box and resets the chance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MixBox : MonoBehaviour
{
    /// <summary>
    /// Singleton reference; Awake keeps the first instance and leaves it unchanged if another
    /// MixBox wakes later.
    /// </summary>
    public static MixBox instance;

    GameObject slotPanel;
    public GameObject inventorySlot;

    /// <summary>
    /// Set by a tier or id mismatch. While true, MixtheUnits neither adds a result nor removes any
    /// units, and it is cleared at the end of MixtheUnits and by ClosetheMixBox.
    /// </summary>
    public bool UnableMix = false;

    public int slotAmount;

    public int firstTier,firstId;
    

    public List<GameObject> slots = new List<GameObject>();

    /// <summary>
    /// For each box slot, the index into Inventory.instance.items and Inventory.instance.slots of
    /// the unit placed there, or 999 when empty; the clearing loops touch only entries that are not
    /// 999.
    /// </summary>
    public List<int> slotsNum = new List<int>();
    int probability;
    public Text probabilitytext;
    private int amount;
    /// <summary>
    /// Count of matching units from the last ProbabilityAdd, which ProbabilitySub lowers without
    /// rescanning the box.
    /// </summary>
    private int curAmount;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    void Start()
    {
        slotAmount = 9;

        slotPanel = GameObject.Find("BoxScroll");

        for (int i = 0; i < slotAmount; i++)
        {
            slots.Add(Instantiate(inventorySlot));
            slotsNum.Add(999);
            // Box slot ids are offset by 1000, so box slot 0 gets 1000 and slot 8 gets 1008.
            slots[i].GetComponent<Slot>().id = i + 1000;
            slots[i].transform.SetParent(slotPanel.transform);
            slots[i].transform.localScale = Vector3.one * 0.8f;
        }
    }

    public void ProbabilityAdd()
    {
        for (int i = 0; i < slotAmount; i++)
        {
            if (slots[i].GetComponentInChildren<ItemData>() != null)
            {
                if (slots[i].GetComponentInChildren<ItemData>().ranGrade != firstTier)
                {
                    Debug.Log(slots[i].GetComponentInChildren<ItemData>().ranGrade);
                    // Zeroing the count on a mismatch drives the chance to 0 below, and break ends
                    // the scan, so a single wrong unit shows 0 even when the others match.
                    amount = 0;
                    CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[7]);
                    UnableMix = true;
                    break;
                }
                else if (slots[i].GetComponentInChildren<ItemData>().id != firstId)
                {
                    Debug.Log(slots[i].GetComponentInChildren<ItemData>().id);
                    amount = 0;
                    CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[8]);
                    UnableMix = true;
                    break;
                }
                else
                {
                    amount += 1;
                }
            }
        }
        // Fewer than three units give 0, three to seven give ten times the count, eight give 90
        // and nine give 100; for example four units show 40. A count outside 0 to 9 matches no
        // branch and keeps the previous probability.
        if (amount == 0)
        {
            probability = 0;
        }
        if (amount == 1)
        {
            probability = 0;
        }
        if (amount == 2)
        {
            probability = 0;
        }
        if(amount == 3)
        {
            probability = 30;
        }
        if (amount == 4)
        {
            probability = 40;
        }
        if (amount == 5)
        {
            probability = 50;
        }
        if (amount == 6)
        {
            probability = 60;
        }
        if (amount == 7)
        {
            probability = 70;
        }
        if (amount == 8)
        {
            probability = 90;
        }
        if (amount == 9)
        {
            probability = 100;
        }
       
        if(probability >= 100)
        {
            probability = 100;
        }
        probabilitytext.text = probability.ToString();
        // The count is kept for ProbabilitySub, and amount is reset so the next call counts from
        // zero.
        curAmount = amount;
        amount = 0;
    }
    public void ProbabilitySub()
    {
        // One removed unit moves the chance down the same table, e.g. 5 to 4 turns 50 into 40.
        // Below zero no branch matches, so the old value stays and is then floored at 0.
        curAmount -= 1;
        if (curAmount == 0)
        {
            probability = 0;
        }
        if (curAmount == 1)
        {
            probability = 0;
        }
        if (curAmount == 2)
        {
            probability = 0;
        }
        if (curAmount == 3)
        {
            probability = 30;
        }
        if (curAmount == 4)
        {
            probability = 40;
        }
        if (curAmount == 5)
        {
            probability = 50;
        }
        if (curAmount == 6)
        {
            probability = 60;
        }
        if (curAmount == 7)
        {
            probability = 70;
        }
        if (curAmount == 8)
        {
            probability = 90;
        }
        if (curAmount == 9)
        {
            probability = 100;
        }
        if (probability <= 0)
        {
            probability = 0;
        }
        probabilitytext.text = probability.ToString();
    }
    public void MixtheUnits()
    {
        // Repeats the ProbabilityAdd checks so that contents changed since the last count still
        // set UnableMix before the roll.
        for (int i = 0; i < slotAmount; i++)
        {
            if (slots[i].GetComponentInChildren<ItemData>() != null)
            {
                if ((slots[i].GetComponentInChildren<ItemData>().ranGrade != firstTier))
                {
                    CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[7]);
                    UnableMix = true;
                    break;
                }
            }
        }
        for (int i = 0; i < slotAmount; i++)
        {
            if (slots[i].GetComponentInChildren<ItemData>() != null)
            {
                if ((slots[i].GetComponentInChildren<ItemData>().id != firstId))
                {
                    CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[8]);
                    UnableMix = true;
                    break;
                }
            }
        }
        // The integer Range excludes its upper bound, so roll is 1 to 100. A probability of 30
        // succeeds on rolls 1 to 30, 0 never succeeds and 100 always does.
        int roll = UnityEngine.Random.Range(1, 101);
        if(probability >= roll)
        {
            
                if (UnableMix == false)
                {
                    QuestManager.instance.MixSuccessCount();

                    // Removes the unit icons from the box slots first; the next loop then empties
                    // each source inventory slot, lowers the bag count and refreshes its text.
                    for (int i = 0; i < slotAmount; i++)
                    {
                        if (slotsNum[i] != 999)
                        {
                            Destroy(slots[i].transform.GetChild(0).gameObject);
                        }
                    }
                    for (int i = 0; i < slotAmount; i++)
                    {
                        if (slotsNum[i] != 999)
                        {
                            Inventory.instance.items[slotsNum[i]] = new Item();
                            Destroy(Inventory.instance.slots[slotsNum[i]].transform.GetChild(0).gameObject);
                            Inventory.instance.curslotAmount -= 1;
                            UIManager.instance.curBagSlot.text = "" + Mathf.Round(Inventory.instance.curslotAmount);
                        }
                    }

                    Inventory.instance.mixboxOn = false;
                    this.gameObject.SetActive(false);
                    // One unit of the shared id and tier is added after the box is hidden.
                    Inventory.instance.AddItem(firstId, true, true, firstTier, 0);
                
            }
           
        }
        else if (UnableMix == false)
        {
            // On failure the units are consumed all the same. A mix blocked by UnableMix uses up
            // nothing; the box is only cleared below.
            CostManager.instance.AddAniText(TranslationManager.instance.textInfo[11]);
            for (int i = 0; i < slotAmount; i++)
            {
                if (slotsNum[i] != 999)
                {
                    Destroy(slots[i].transform.GetChild(0).gameObject);
                }
            }
            for (int i = 0; i < slotAmount; i++)
            {
                if (slotsNum[i] != 999)
                {
                    Inventory.instance.items[slotsNum[i]] = new Item();
                    Destroy(Inventory.instance.slots[slotsNum[i]].transform.GetChild(0).gameObject);
                    Inventory.instance.curslotAmount -= 1;
                    UIManager.instance.curBagSlot.text = "" + Mathf.Round(Inventory.instance.curslotAmount);
                }
            }
            Inventory.instance.mixboxOn = false;
            this.gameObject.SetActive(false);
        }
        // Runs on every path, including blocked and failed mixes, so each slotsNum entry returns
        // to 999 and the inventory check marks are cleared.
        ClosetheMixBox();
        
        UnableMix = false;
    }

    public void ClosetheMixBox()
    {
        for (int i = 0; i < slotAmount; i++)
        {

            if (slotsNum[i] != 999)
            {
                slotsNum[i] = 999;
                Destroy(slots[i].transform.GetChild(0).gameObject);
            }
        }

        // Every inventory item loses its check marker and checkOn flag, not only the ones that
        // were put in the box.
        for (int i = 0; i < Inventory.instance.slots.Count; i++)
        {

            if (Inventory.instance.slots[i].GetComponentInChildren<ItemData>() != null)
            {

                Inventory.instance.slots[i].GetComponentInChildren<ItemData>().check.SetActive(false);
                Inventory.instance.slots[i].GetComponentInChildren<ItemData>().checkOn = false;
            }
        }
        // Resetting the chance and its text makes the next opening of the box start from 0.
        probability = 0;
        amount = 0;
        probabilitytext.text = 0.ToString();
        UnableMix = false;
    }


}
