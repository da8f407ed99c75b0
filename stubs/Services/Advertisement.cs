// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is always ready unless a test says
// otherwise, and showing one prints that it ran and reports it watched to the end.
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
        /// <summary>What IsReady answers; a test may set it false. Back to true on Engine.Resetting.</summary>
        public static bool isReady = true;

        static Advertisement()
        {
            Engine.Resetting += () => isReady = true;
        }

        public static bool IsReady(string placementId = null)
        {
            return isReady;
        }

        public static void Show(string placementId, ShowOptions options = null)
        {
            Console.WriteLine("ad shown: " + placementId);
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
