// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). An ad service cannot be had here:
// no ad is ever ready, so Show reports nothing. Only a test, in its own code, may make one ready.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool s_Ready;

        public static bool IsReady(string placementId) { return s_Ready; }

        public static void Show(string placementId, ShowOptions options)
        {
            if (s_Ready && options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
