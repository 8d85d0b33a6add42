using UnityEngine;

/// <summary>
/// The show animation of a dialog: while enabled it scales its object in from nothing, past its
/// size and back, over Duration seconds.
/// </summary>
public class NotificationAnimation : MonoBehaviour
{
    public float Duration = 0.3f;

    private Vector3 restScale;
    private float time;

    void Awake()
    {
        restScale = transform.localScale;
    }

    void OnEnable()
    {
        time = 0f;
        transform.localScale = Vector3.zero;
    }

    void Update()
    {
        time += Time.deltaTime;
        float t = Mathf.Clamp01(time / Duration);
        // Overshoots by up to a fifth halfway through, then settles at the rest size.
        float scale = t * (1f + 0.2f * Mathf.Sin(t * Mathf.PI));
        transform.localScale = restScale * scale;
    }

    void OnDisable()
    {
        transform.localScale = restScale;
    }
}
