using UnityEngine;

/// <summary>
/// Pulses a score text.
/// </summary>
public class ScoreEffect : MonoBehaviour
{
    public void Play() { }

    public void Stop() { }

    public void Restart() { }
}
