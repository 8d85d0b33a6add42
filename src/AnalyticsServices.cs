using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Sends the game's analytics events. There is no analytics service here, so each event is logged.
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

    public void Connect()
    {
        Debug.Log("Analytics connected");
    }

    public void CustomEvent(string name, Dictionary<string, object> data)
    {
        string values = data == null ? string.Empty : string.Join(", ", data.Select(d => d.Key + ": " + d.Value).ToArray());
        Debug.Log("Analytics event " + name + " {" + values + "}");
    }
}
