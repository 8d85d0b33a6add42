using UnityEngine;

/// <summary>
/// An upgrade's level segments.
/// </summary>
public class LevelBar : MonoBehaviour
{
    public void SetLevel(int level) { }
}
