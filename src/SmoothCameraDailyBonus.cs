using UnityEngine;

/// <summary>
/// The daily challenge's camera, on "Main Camera": it follows what setNewTarget gives it, the flying
/// driver and then the net, as the game camera follows its target.
/// </summary>
public class SmoothCameraDailyBonus : SmoothCamera2D
{
    public void setNewTarget(Transform target)
    {
        SetTarget(target);
    }
}
