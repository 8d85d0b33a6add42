// Stand-in for the Facebook Unity SDK. Facebook is a sign-in service and is not rebuilt: this signs in
// one local user, whose friends a test may give it, and remembers the sign-in in a file under
// persistentDataPath until logout. Feed posts are only logged.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public sealed class FB : ScriptableObject
{
    public static string UserId = "local-user";
    public static string UserName = "Player";
    public static List<FBFriend> Friends = new List<FBFriend>();

    public static bool IsInitialized { get; private set; }
    public static bool IsLoggedIn { get; private set; }

    static string Session { get { return Path.Combine(Application.persistentDataPath, "facebook-session.txt"); } }

    public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity = null, string authResponse = null)
    {
        IsInitialized = true;
        IsLoggedIn = File.Exists(Session);
        if (onInitComplete != null)
            onInitComplete();
    }

    public static void Login(string scope, Facebook.FacebookDelegate callback = null)
    {
        IsLoggedIn = true;
        File.WriteAllText(Session, UserId);
        if (callback != null)
            callback(new FBResult());
    }

    public static void Logout()
    {
        IsLoggedIn = false;
        File.Delete(Session);
    }

    public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "",
        string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "",
        Dictionary<string, string[]> properties = null, Facebook.FacebookDelegate callback = null)
    {
        Debug.Log("Facebook feed to " + toId + ": " + linkName + " " + linkCaption);
        if (callback != null)
            callback(new FBResult());
    }
}

public class FBResult { }

/// <summary>A friend of the signed-in user.</summary>
public class FBFriend
{
    public string id;
    public string name;
}

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate(FBResult result);
}

namespace Facebook.MiniJSON { internal static class Marker { } }

namespace IFacebook { internal static class Marker { } }
