/*
 * Hides UI screens, either the object holding this component or a separately assigned screen
 * object.
 */
using UnityEngine;

public class Close : MonoBehaviour
{
    public GameObject thisScreen;
    public void CloseScreen()
    {
        gameObject.SetActive(false);
    }

    public void CloseParentScreen()
    {
        thisScreen.gameObject.SetActive(false);
    }
}
