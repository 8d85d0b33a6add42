using UnityEngine;

/// <summary>
/// A background layer that moves with the camera at Factor of its speed; OffSet shifts where it
/// starts.
/// </summary>
public class ParallaxObject : MonoBehaviour
{
    public float OffSet;
    [Range(0, 1)]
    public float Factor = 0.5f;

    private float startX;

    void Start()
    {
        startX = transform.position.x;
    }

    void LateUpdate()
    {
        float x = startX + OffSet + Camera.main.transform.position.x * Factor;
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }
}
