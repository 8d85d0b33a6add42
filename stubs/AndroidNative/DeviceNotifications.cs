// Stand-in for the device's local notification service: notifications are only logged.
using UnityEngine;

public static class DeviceNotifications
{
    public static void Schedule(int id, string title, string message, int delaySeconds)
    {
        Debug.Log("Notification " + id + " in " + delaySeconds + " s: " + title + ": " + message);
    }

    public static void Cancel(int id) { Debug.Log("Notification " + id + " cancelled"); }
}
