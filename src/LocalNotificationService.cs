/// <summary>
/// Schedules and cancels the device's local notifications by id.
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

    public void ScheculeLocalNotification(int id, string title, string message, int delaySeconds) { }

    public void CancelScheculedLocalNotification(int id) { }

    public void CancelAllScheculedLocalNotifications() { }
}
