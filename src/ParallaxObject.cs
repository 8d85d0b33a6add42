using UnityEngine;

/// <summary>
/// A background layer that moves with the camera.
/// </summary>
public class ParallaxObject : MonoBehaviour
{
    public float OffSet;
}
