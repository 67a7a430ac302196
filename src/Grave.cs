/*
 * Handles a grave for monster MonNum that can be tapped to summon it. ResetThis starts a 10-second
 * timer, after which the grave disappears and sometimes drops an item. Revive checks mana and,
 * after a 0.5-second delay, passes the summon to SummonManager. alreadyAct stops one grave from
 * starting a second summon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Grave : MonoBehaviour
{
    public int MonNum;
    public bool alreadyAct;

    public void ResetThis()
    {
        StartCoroutine(Destory());
        alreadyAct = false;
    }

    public void Revive()
    {
        gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        StartCoroutine(WaitTheScale());
        // Required mana scales with level: summonMp 10 at SummonLevel 3 needs 30, so curMp 25
        // shows the not-enough message.
        if (SummonManager.instance.curMp < SummonManager.instance.summonMp * MainManager.instance.SummonLevel)
        {
            SummonManager.instance.summmonInfo.SetActive(true);
            SummonManager.instance.summmonInfoText.text = TranslationManager.instance.NotEnoughCostInfo[7];
            StartCoroutine(SummonManager.instance.SummmonInfosec());
            alreadyAct = false;
        }
        else if (!alreadyAct)
        {
            GameObject newEffect = EffectList.instance.summonEffect.GetPooledObject();
            newEffect.SetActive(true);
            newEffect.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 200);
            newEffect.transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            newEffect.transform.localScale = Vector3.one;
            // Coroutines can't start on an inactive object, so alreadyAct is set only when the
            // summon will actually be scheduled.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(WaitTheSummon());
                alreadyAct = true;
            }
        }
    }

    IEnumerator WaitTheScale()
    {
        yield return new WaitForSeconds(0.2f);
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    IEnumerator WaitTheSummon()
    {
        GameObject[] Enemys = GameObject.FindGameObjectsWithTag("Enemy");
        // The summon follows the effect by 0.5 seconds. It uses the grave's position flattened to
        // z 0 and passes the grave object along.
        yield return new WaitForSeconds(0.5f);
        Vector3 Unitpos = new Vector3(transform.position.x, transform.position.y, 0);
        SummonManager.instance.GetSummonMana(MonNum, Unitpos, gameObject);
    }

    IEnumerator Destory()
    {
        yield return new WaitForSeconds(10f);
        GameObject newEffect = EffectList.instance.summonEffect.GetPooledObject();
        newEffect.SetActive(true);
        newEffect.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 200);
        newEffect.transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
        newEffect.transform.localScale = Vector3.one;
        alreadyAct = false;
        // Range(1, 100) yields 1 to 99, so values 1 to 29 give the drop: 29 of 99, about 29%.
        int ranNum = Random.Range(1, 100);
        if(ranNum < 30)
        {
            Inventory.instance.AddItem(MonNum, true, false, 0, 0);
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[0]);
        }
        gameObject.SetActive(false);
    }
}
