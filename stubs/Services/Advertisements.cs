// Stand-in for Unity Ads (UnityEngine.Advertisements): only the members the game's scripts call.
// No video plays; a shown placement reports that it was watched to the end.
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
        static bool s_bReady;

        public static void Initialize(string gameId, bool testMode) { s_bReady = true; }

        public static bool IsReady() { return s_bReady; }

        public static bool IsReady(string placementId) { return s_bReady; }

        public static void Show() { Console.WriteLine("Unity Ads: video shown"); }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads: " + placementId + " watched");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
