using UnityEngine;

/// <summary>
/// The daily challenge's camera, on "Main Camera": it follows the flying driver, then whatever
/// setNewTarget gives it.
/// </summary>
public class SmoothCameraDailyBonus : MonoBehaviour
{
    public Transform Target;
    [Range(0, 1)]
    public float Slow = 0.2f;

    private Vector2 velocity;

    public void setNewTarget(Transform target)
    {
        Target = target;
    }

    void LateUpdate()
    {
        if (Target != null)
        {
            Vector2 position = Vector2.SmoothDamp(transform.position, Target.position, ref velocity, Slow);
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }
    }
}
