using UnityEngine;

/// <summary>
/// The badge that tells of unclaimed achievement prizes.
/// </summary>
public class LevelNotification : MonoBehaviour
{
}
