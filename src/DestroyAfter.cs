/*
 * Deactivates its own game object two seconds after Start, using a coroutine that waits and then
 * hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyAfter : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(DeactivateLater());
    }

    IEnumerator DeactivateLater()
    {
        yield return new WaitForSeconds(2.0f);
        gameObject.SetActive(false);
    }
}
