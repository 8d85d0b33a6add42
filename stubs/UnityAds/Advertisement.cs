// Stand-in for the Unity Ads plug-in: an ad is always ready, and showing one reports it watched to the
// end at once. No ad service is reached.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause { get; set; }
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public enum DebugLevel { None = 0, Error = 1, Warning = 2, Info = 4, Debug = 8 }

        public static bool isSupported { get { return true; } }
        public static DebugLevel debugLevel { get; set; }
        public static bool allowPrecache { get; set; }

        public static void Initialize(string appId, bool testMode = false) { UnityEngine.Debug.Log("Ads initialized: " + appId); }

        public static bool isReady(string zoneId = null) { return true; }

        public static void Show(string zoneId = null, ShowOptions options = null)
        {
            UnityEngine.Debug.Log("Ad shown");
            if (options != null && options.resultCallback != null)
                options.resultCallback(ShowResult.Finished);
        }
    }
}
