using UnityEngine;

/// <summary>
/// Follows the flight in the daily challenge.
/// </summary>
public class SmoothCameraDailyBonus : MonoBehaviour
{
    public void setNewTarget(Transform target) { }
}
