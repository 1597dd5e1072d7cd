using UnityEngine;

/// <summary>
/// Counts the enemies killed in a level (k, one per EnHorCntChest kill) against the number the
/// level asks for (n, set in the scene); ChestIFScript opens when k == n.
/// </summary>
public class NevidChestObj : MonoBehaviour
{
    public int k;
    public int n;
}
