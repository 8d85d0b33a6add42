using UnityEngine;

/// <summary>
/// An upgrade's level: the first level segments of seven are filled.
/// </summary>
public class LevelBar : MonoBehaviour
{
    // One filled segment per upgrade level, Constants.VEHICLE_TOP_UPGRADE in all.
    public SpriteRenderer[] Segments;

    public void SetLevel(int level)
    {
        for (int i = 0; i < Segments.Length; i++)
        {
            Segments[i].enabled = i < level;
        }
    }
}
