/*
 * Sets the sprite's sorting order to minus ten times its world y at Start, then sets it again 0.5
 * seconds later and once more a second after that. This picks up position changes made in that
 * window. Objects lower on screen get higher orders and draw on top.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SortingOrder : MonoBehaviour
{
    private SpriteRenderer spr;

    // Use this for initialization
    void Start()
    {
        spr = this.gameObject.GetComponent<SpriteRenderer>();
        float y = transform.position.y * 10f;

        spr.sortingOrder = -((int)y);
        StartCoroutine(Recheck());
    }

    /// <summary>
    /// Each call starts another Recheck, and any Recheck already running keeps going alongside it.
    /// </summary>
    public void ResetRecheck()
    {
        StartCoroutine(Recheck());
    }

    IEnumerator Recheck()
    {
        spr = this.gameObject.GetComponent<SpriteRenderer>();
        yield return new WaitForSeconds(0.5f);
        float y;

        y = transform.position.y * 10f;

        spr.sortingOrder = -((int)y);

        yield return new WaitForSeconds(1f);
        y = transform.position.y * 10f;

        spr.sortingOrder = -((int)y);
    }
}
