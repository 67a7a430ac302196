/*
 * Holds the inspector-assigned texts and button for one stage entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageData : MonoBehaviour
{
	public Text Stage;
	public Text StageNum;
 	public Text StageName;
	public Text StageEnter;
	public Button thisButton;
}
