using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reports the menu's button presses and timings through AnalyticsServices. Timings count the
/// seconds since StartUIAnalytics; NotFromStart marks a menu entered again after a race.
/// </summary>
public class AnalyticsUI
{
    private static AnalyticsUI _instance;

    private float startTime;
    private bool fromStart = true;

    public static AnalyticsUI Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AnalyticsUI();
            }
            return _instance;
        }
    }

    public void StartUIAnalytics()
    {
        startTime = Time.time;
    }

    public void NotFromStart()
    {
        fromStart = false;
    }

    public void ButtonPress(string buttonId)
    {
        AnalyticsServices.Instance.CustomEvent("button_press", new Dictionary<string, object>() { { "button", buttonId } });
    }

    public void PostActionWithTime(string action)
    {
        AnalyticsServices.Instance.CustomEvent(action, new Dictionary<string, object>() { { "seconds", Time.time - startTime }, { "from_start", fromStart } });
    }

    public void DailyChallengeClick()
    {
        AnalyticsServices.Instance.CustomEvent("daily_challenge_click", null);
    }
}
