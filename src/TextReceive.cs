using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// These are references for a dialogue panel, and it has no behaviour of its own.
/// </summary>
public class TextReceive : MonoBehaviour
{
    public Text dialogueText;
    public Text npcName;
    public GameObject dialogue;
    public List<GameObject> npcText = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
