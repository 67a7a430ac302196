using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of copies of one prefab. Objects are never returned; an object counts as free once it is
/// inactive in the hierarchy.
/// </summary>
public class ObjectPooler : MonoBehaviour
{
    public GameObject pooledObject;                     // 원본 prefabs
    public int pooledAmount;                            // 생성할 prefabs 갯수
    public List<GameObject> pooledObjects;              // 리스트 갯수는 pooledAmount

    // Start is called before the first frame update
    void Start()
    {
        pooledObjects = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++)
        {
            // 프리팹을 복사해서 그 갯수만큼 생성한다.
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(false);
            pooledObjects.Add(obj);
        }
    }

    // 비활성화 되어 있는 오브젝트를 return한다.
    public GameObject GetPooledObject()
    {
        // Slots whose object was destroyed are refilled with a new copy, so destroyed pool objects
        // are replaced rather than lost.
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            // 리스트 중 비활성화 되어 있는 오브젝트를 리턴
            if(pooledObjects[i] == null)
            {
                GameObject obj = Instantiate(pooledObject);
                obj.SetActive(false);
                pooledObjects[i] = obj;
                // Objects come back inactive; the caller must place them and call SetActive(true),
                // or the next call returns the same object.
                return obj;
            }
            else if(!pooledObjects[i].activeInHierarchy)
            {
                // hyerarkey_ 트리구조
                return pooledObjects[i];
            }
        }

        // 비활성화 되어 있는 오브젝트가 없는 경우, 새로 생성 후 리턴 + 생성한 오브젝트는 리스트에 담는다.
        GameObject newObj = Instantiate(pooledObject);
        newObj.SetActive(false);
        pooledObjects.Add(newObj);
        return newObj;
    }
}
