// Stand-in for the Android Native plug-in's singleton base and Google Play services. Google Play is a
// sign-in service and is not rebuilt: connecting succeeds at once, reported achievements are only
// recorded, and the achievements screen is logged.
using System.Collections.Generic;
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T current;

    public static T instance
    {
        get
        {
            if (current == null)
                current = FindObjectOfType<T>() ?? PluginObject.Create<T>();
            return current;
        }
    }
}

public enum GPConnectionState { STATE_UNCONFIGURED, STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
    public static GPConnectionState state { get; private set; }

    public void Connect() { state = GPConnectionState.STATE_CONNECTED; }

    public void Disconnect() { state = GPConnectionState.STATE_DISCONNECTED; }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
    public readonly List<string> ReportedAchievements = new List<string>();

    public void ReportAchievement(string id)
    {
        ReportedAchievements.Add(id);
        Debug.Log("Google Play achievement reported: " + id);
    }

    public void ShowAchievementsUI() { Debug.Log("Google Play achievements screen requested"); }
}
