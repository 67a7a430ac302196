using System.Collections;
using UnityEngine;

/// <summary>
/// A buff effect that shows for a set time and then hides itself, so its pool can reuse it.
/// </summary>
public class Destroyself : MonoBehaviour
{
    public void BuffSkillSetAcitve(int time)
    {
        gameObject.SetActive(true);
        StartCoroutine(BuffSkillTime(time));
    }

    IEnumerator BuffSkillTime(int time)
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
