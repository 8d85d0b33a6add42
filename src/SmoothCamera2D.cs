/*
 * Eases the camera each LateUpdate toward its target's position plus Offset with SmoothDamp,
 * keeping its own z. It stays put until SetTarget gives a target.
 */
using UnityEngine;

/// <summary>
/// The game camera: it follows its target smoothly, a little ahead of it and above.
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

    public Vector2 Offset = new Vector2(6f, 2f);
    [Range(0, 1)]
    public float Slow = 0.15f;

    private Transform target;
    private Vector2 velocity;

    public void SetTarget(Transform target)
    {
        this.target = target;
    }

    void LateUpdate()
    {
        if (target != null)
        {
            // With Offset (6, 2), a target at (10, 0) draws the camera toward (16, 2), taking
            // roughly Slow seconds.
            Vector2 position = Vector2.SmoothDamp(transform.position, (Vector2)target.position + Offset, ref velocity, Slow);
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }
    }
}
