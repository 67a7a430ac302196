/*
 * Keeps the screen from sleeping, requests a 1080 by 1920 fullscreen resolution, then loads the
 * Start scene a tenth of a second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class AwakeGame : MonoBehaviour
{
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.SetResolution(1080, 1920, true);
        StartCoroutine(LoadStartScene());
    }

    IEnumerator LoadStartScene()
    {
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene("Start");
    }
}
