using System;
using System.Collections.Generic;

/// <summary>
/// Schedules and cancels the device's local notifications by id; a new schedule for an id replaces
/// the old one.
/// </summary>
public class LocalNotificationService
{
    private static LocalNotificationService _instance;

    public static LocalNotificationService Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalNotificationService();
            }
            return _instance;
        }
    }

    private readonly Dictionary<int, DateTime> scheduled = new Dictionary<int, DateTime>();

    /// <summary>
    /// When each scheduled notification fires, by id.
    /// </summary>
    public IDictionary<int, DateTime> Scheduled
    {
        get { return scheduled; }
    }

    public void ScheculeLocalNotification(int id, string title, string message, int delaySeconds)
    {
        if (scheduled.ContainsKey(id))
        {
            CancelScheculedLocalNotification(id);
        }
        scheduled[id] = DateTime.Now.AddSeconds(delaySeconds);
        DeviceNotifications.Schedule(id, title, message, delaySeconds);
    }

    public void CancelScheculedLocalNotification(int id)
    {
        if (scheduled.Remove(id))
        {
            DeviceNotifications.Cancel(id);
        }
    }

    public void CancelAllScheculedLocalNotifications()
    {
        foreach (int id in new List<int>(scheduled.Keys))
        {
            CancelScheculedLocalNotification(id);
        }
    }
}
