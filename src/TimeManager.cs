/*
 * Empty component with no fields or methods; attaching it adds nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
}
