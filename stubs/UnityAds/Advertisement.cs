// Stand-in for the Unity Ads SDK: no ad is shown; a shown ad reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished,
        Skipped,
        Failed,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
        }

        public static bool IsReady(string zoneId)
        {
            return initialized;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("Ads: Unity Ads video shown in " + zoneId);
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
