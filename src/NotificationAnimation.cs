using UnityEngine;

/// <summary>
/// The show animation of a dialog.
/// </summary>
public class NotificationAnimation : MonoBehaviour
{
}
