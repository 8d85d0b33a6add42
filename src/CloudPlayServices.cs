/// <summary>
/// Google Play sign-in and achievements, through the Android Native plug-in.
/// </summary>
public class CloudPlayServices : SA_Singleton<CloudPlayServices>
{
    public void Init()
    {
        GooglePlayConnection.instance.Connect();
    }

    public void Disconnect()
    {
        GooglePlayConnection.instance.Disconnect();
    }

    public void ShowAchievementsUI()
    {
        GooglePlayManager.instance.ShowAchievementsUI();
    }

    public void ReportAchievement(string id)
    {
        GooglePlayManager.instance.ReportAchievement(id);
    }
}
