/// <summary>
/// Reports the menu's button presses and timings through AnalyticsServices.
/// </summary>
public class AnalyticsUI
{
    private static AnalyticsUI _instance;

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

    public void ButtonPress(string buttonId) { }

    public void PostActionWithTime(string action) { }

    public void DailyChallengeClick() { }

    public void NotFromStart() { }

    public void StartUIAnalytics() { }
}
