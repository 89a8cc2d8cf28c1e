// Stand-in for the engine's ad service (UnityEngine.Advertisements): shows nothing and says on the
// console what it would have shown. An ad is ready and watched to the end, unless a test's own call
// sets another answer.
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
        internal static bool ready = true;
        internal static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId = null) => ready;

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            Console.WriteLine("Advertisement: would show " + (placementId ?? "an interstitial"));
            options?.resultCallback?.Invoke(result);
        }
    }
}
