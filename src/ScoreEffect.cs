using UnityEngine;

/// <summary>
/// Pulses a score text: it swells by Size and shrinks back over Duration seconds each time a score
/// comes in.
/// </summary>
public class ScoreEffect : MonoBehaviour
{
    public float Size = 1.5f;
    public float Duration = 0.3f;

    private Vector3 restScale;
    private float time;
    private bool playing;

    void Awake()
    {
        restScale = transform.localScale;
    }

    void Update()
    {
        if (playing)
        {
            time += Time.deltaTime;
            transform.localScale = restScale * Mathf.Lerp(Size, 1f, time / Duration);
        }
    }

    public void Play()
    {
        playing = true;
        time = 0f;
    }

    public void Restart()
    {
        Play();
    }

    public void Stop()
    {
        playing = false;
        transform.localScale = restScale;
    }
}
