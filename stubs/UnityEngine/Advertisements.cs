// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt: after
// Initialize a video is ready once it has loaded (one second), and Show records the placement and
// plays the video to its end; the next one loads in a second.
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
        static float readyAt = float.PositiveInfinity;

        /// <summary>The placements shown, in order.</summary>
        public static readonly List<string> Shown = new List<string>();
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode = false)
        {
            if (isInitialized)
                return;
            isInitialized = true;
            readyAt = Time.realtimeSinceStartup + 1;
        }

        public static bool IsReady(string placementId = null) => isInitialized && Time.realtimeSinceStartup >= readyAt;

        public static void Show(string placementId, ShowOptions options)
        {
            if (!IsReady(placementId))
            {
                options?.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            Shown.Add(placementId);
            readyAt = Time.realtimeSinceStartup + 1;
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }

        /// <summary>Back to a fresh install: not initialized, nothing shown.</summary>
        public static void Reset()
        {
            isInitialized = false;
            readyAt = float.PositiveInfinity;
            Shown.Clear();
        }
    }
}
