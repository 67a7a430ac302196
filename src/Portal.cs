using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Home portal; it stays unusable and dimmed for 5 seconds after PortalReset.
/// </summary>
public class Portal : MonoBehaviour
{

    public bool portalOn;

    Sprite thisSprite;

    public void PortalReset()
    {
        portalOn = false;

        // A new reset drops the earlier timer, so the portal waits the full five seconds again.
        StopAllCoroutines();
        StartCoroutine(LoadNewStage());
        GetComponent<SpriteRenderer>().color = new Color32(140, 140, 140, 120);
    }

    IEnumerator LoadNewStage()
    {
        yield return new WaitForSeconds(5f); // 포탈이 나타날 때 까지의 기다림.

        GetComponent<SpriteRenderer>().color = new Color32(0xff, 0xff, 0xff, 200);
        portalOn = true;

    }

    public void GoHome()  // 스테이지 홈으로 보낸다.
    {
        if(portalOn)
        {
            portalOn = false;
            BossLevelManager.instance.GoHome();

            this.gameObject.SetActive(false);
        }
        else
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.NotEnoughCostInfo[12]);

        }
    }

    public void SelfDestroy()
    {
        portalOn = false;
        this.gameObject.SetActive(false);
    }
}
