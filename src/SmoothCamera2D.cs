using UnityEngine;

/// <summary>
/// Follows its target in the game scene.
/// </summary>
public class SmoothCamera2D : MonoBehaviour
{
    private static SmoothCamera2D _instance;

    public static SmoothCamera2D instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SmoothCamera2D>();
            }
            return _instance;
        }
    }

    public void SetTarget(Transform target) { }
}
