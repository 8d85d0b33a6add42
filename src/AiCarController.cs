using UnityEngine;

/// <summary>
/// Drives the boss car's wheels.
/// </summary>
public class AiCarController : MonoBehaviour
{
    public bool debugging;
    public bool fWheelDown;
    public bool rWheelDown;
    public GameObject frame;
}
