/*
 * An options component whose only method, Start, is empty.
 */
using UnityEngine;

public class OptionManager : MonoBehaviour
{
    void Start()
    {
    }
}
