using UnityEngine;

public class SkillSlot : MonoBehaviour
{
    public int id;
    private SkillManager skillM;
    // Start is called before the first frame update
    void Start()
    {
         // Needs an active object named exactly SkillManager when Start runs, or this line throws.
         skillM = GameObject.Find("SkillManager").GetComponent<SkillManager>();
    }
}
