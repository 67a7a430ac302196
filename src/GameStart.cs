/*
 * Runs the startup screen: it shows a save-data warning in the saved language, hides the logo,
 * then loads the "Game" scene. The PlayerPrefs key "first" is 0 until a language is chosen. On
 * that first launch the language picker is shown, and the scene loads from SelectLanguage instead
 * of from the timer. "TransNum" values 0, 1 and 2 pick among the three warning texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameStart : MonoBehaviour
{
    public Text info;
    public GameObject logo;

    public int curTrans;

    public int first;
    public GameObject l_Select;
    // Start is called before the first frame update
    void Start()
    {
        // This default text is what a first launch shows, before any language has been saved.
        info.text = "When you delete a game, your save data will be lost.";
        first = PlayerPrefs.GetInt("first");
        if (first == 0)
        {
            l_Select.SetActive(true);
            StartCoroutine(WaitTheStart());
        }
        else
        {
            curTrans = PlayerPrefs.GetInt("TransNum");

            if (curTrans == 0)
            {
                info.text = "앱 삭제 시 세이브 데이터가 지워집니다.";
            }
            else if (curTrans == 1)
            {
                info.text = "When you delete a game, your save data will be lost.";
            }
            else if (curTrans == 2)
            {
                info.text = "ゲームを削除すると、セーブデータが消去されます。";
            }
        }

        StartCoroutine(WaitTheStart());
    }

    public void SelectLanguage(int num)
    {
        curTrans = num;
        PlayerPrefs.SetInt("TransNum", curTrans);

        first = 1;
        PlayerPrefs.SetInt("first", 1);
        if (curTrans == 0)
        {
            info.text = "앱 삭제 시 세이브 데이터가 지워집니다.";
        }
        else if (curTrans == 1)
        {
            info.text = "When you delete a game, your save data will be lost.";
        }
        else if (curTrans == 2)
        {
            info.text = "ゲームを削除すると、セーブデータが消去されます。";
        }
        l_Select.SetActive(false);

        GameLoad();
    }

    IEnumerator WaitTheStart()
    {
        // The logo shows for 1.8 seconds, then the warning shows for another 1.8 seconds before
        // the load.
        yield return new WaitForSeconds(1.8f);
        logo.SetActive(false);
        yield return new WaitForSeconds(1.8f);
        // first is checked when the timer ends, so a first launch waits for SelectLanguage to load
        // the scene.
        if (first == 1)
        {
            GameLoad();
        }
    }

    public void GameLoad()
    {
        SceneManager.LoadScene("Game");
    }
}
