using UnityEngine;

/// <summary>
/// An in-race message box.
/// </summary>
public class NotificationBox : MonoBehaviour
{
    public void ShowNotification(string title, string message) { }
}
