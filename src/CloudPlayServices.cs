/// <summary>
/// Google Play sign-in and achievements.
/// </summary>
public class CloudPlayServices : SA_Singleton<CloudPlayServices>
{
    public void Init() { }

    public void Disconnect() { }

    public void ShowAchievementsUI() { }

    public void ReportAchievement(string id) { }
}
