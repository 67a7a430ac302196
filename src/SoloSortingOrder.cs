/*
 * Sets the sprite's sorting order on every physics step to minus ten times the local y, taken from
 * the parent when there is one. For example, y = 1.25 gives 12.5, which truncates to 12, so the
 * order is -12.
 */
using UnityEngine;

public class SoloSortingOrder : MonoBehaviour
{
    private SpriteRenderer spr;
    // Use this for initialization
    void Start()
    {
        spr = this.gameObject.GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        if (transform.parent != null)
        {
            float y = transform.parent.localPosition.y * 10f;
            // The cast truncates toward zero, so a y of -0.35 gives -3.5, then -3, then an order
            // of 3.
            spr.sortingOrder = -((int)y);

        }
        else
        {
            float y = transform.localPosition.y * 10f;
            spr.sortingOrder = -((int)y);

        }


    }
}
