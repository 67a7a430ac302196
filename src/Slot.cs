using UnityEngine;

/// <summary>
/// One slot of the bag or of the mix box. Bag slots are numbered from 0 and box slots from 1000,
/// so the two never share an id.
/// </summary>
public class Slot : MonoBehaviour
{
    public int id;
}
