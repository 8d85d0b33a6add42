// Stand-in for the Facebook Unity SDK. Facebook is a sign-in service and is not rebuilt: this answers
// locally. Init completes at once; no user is signed in; a feed post is only logged.
using System.Collections.Generic;
using UnityEngine;

public sealed class FB : ScriptableObject
{
    public static bool IsInitialized { get; private set; }
    public static bool IsLoggedIn { get; private set; }

    public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity = null, string authResponse = null)
    {
        IsInitialized = true;
        if (onInitComplete != null)
            onInitComplete();
    }

    public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "",
        string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "",
        Dictionary<string, string[]> properties = null, Facebook.FacebookDelegate callback = null)
    {
        Debug.Log("Facebook feed: " + linkName + " " + linkDescription);
        if (callback != null)
            callback(new FBResult());
    }
}

public class FBResult { }

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate(FBResult result);
}

namespace Facebook.MiniJSON { internal static class Marker { } }

namespace IFacebook { internal static class Marker { } }
