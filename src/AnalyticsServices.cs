using System.Collections.Generic;

/// <summary>
/// Sends the game's analytics events.
/// </summary>
public class AnalyticsServices
{
    private static AnalyticsServices _instance;

    public static AnalyticsServices Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AnalyticsServices();
            }
            return _instance;
        }
    }

    public void Connect() { }

    public void CustomEvent(string name, Dictionary<string, object> data) { }
}
