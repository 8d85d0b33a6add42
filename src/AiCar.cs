using UnityEngine;

/// <summary>
/// The boss car's brain, on a child of the boss prefab: it waits out the countdown (the Communism
/// boss jumps a false start), then gives full throttle, and reports the car in AiCarInfo.
/// </summary>
public class AiCar : MonoBehaviour
{
    /// <summary>
    /// 1 while the boss drives, 0 while it waits.
    /// </summary>
    public float Throttle { get; private set; }

    void Update()
    {
        bool started = !GameManager.IsPaused || GameManager.BossFalseStart;
        Throttle = started && !GameManager.IsDead ? 1f : 0f;
    }
}
