/*
 * Every 10 seconds it checks the stage id and destroys its own GameObject once the id is 0;
 * otherwise it restarts the check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ObjDestroyTime());
    }

    IEnumerator ObjDestroyTime()
    {
        yield return new WaitForSeconds(10f);
        if (StageManager.instance.curStageId == 0)
        {
            Destroy(this.gameObject);
        }
        else
        {
            StartCoroutine(ObjDestroyTime());
        }
    }

}
