// Stand-in for Unity Ads: not the ad service. Every placement is ready once initialised; a show
// prints the placement and answers through resultCallback as the real one does.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady(string placementId) { return initialized; }
        public static void Show(string placementId) { Show(placementId, null); }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("[Unity Ads] " + placementId + " shown");
            if (options != null && options.resultCallback != null)
                options.resultCallback(ShowResult.Finished);
        }
    }
}
