// Stand-in for Unity Ads (UnityEngine.Advertisements): a plain stand-in with no ad network; not the library's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        // Host side: the game id passed to Initialize, and the placements shown (null: the default one).
        internal static string gameId;
        internal static readonly List<string> shown = new List<string>();
        // Test-only: tests alone set ready to make every placement ready, and result for what a shown ad reports.
        internal static bool ready;
        internal static ShowResult result = ShowResult.Finished;

        static Advertisement()
        {
            Host.Resetting += () => { gameId = null; shown.Clear(); ready = false; result = ShowResult.Finished; };
        }

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static bool IsReady(string placementId)
        {
            return ready;
        }

        public static void Show()
        {
            if (ready) shown.Add(null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            if (ready) shown.Add(placementId);
            options?.resultCallback?.Invoke(ready ? result : ShowResult.Failed);
        }
    }
}
