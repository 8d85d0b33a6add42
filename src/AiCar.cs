using UnityEngine;

/// <summary>
/// The boss car, on a child of the boss prefab.
/// </summary>
public class AiCar : MonoBehaviour
{
}
