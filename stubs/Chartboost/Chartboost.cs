// Stand-in for the Chartboost SDK (ChartboostSDK), an ad service that is not rebuilt: a rewarded
// video or an interstitial is ready a second after it is cached; showing one records it and plays it
// to its end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        static float videoAt = float.PositiveInfinity, interAt = float.PositiveInfinity;

        /// <summary>What was shown, in order ("video" or "interstitial").</summary>
        public static readonly List<string> Shown = new List<string>();

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void cacheRewardedVideo(CBLocation location) => videoAt = Time.realtimeSinceStartup + 1;
        public static bool hasRewardedVideo(CBLocation location) => Time.realtimeSinceStartup >= videoAt;

        public static void showRewardedVideo(CBLocation location)
        {
            if (!hasRewardedVideo(location))
                return;
            videoAt = float.PositiveInfinity;
            Shown.Add("video");
            didCompleteRewardedVideo?.Invoke(location, 0);
        }

        public static void cacheInterstitial(CBLocation location) => interAt = Time.realtimeSinceStartup + 1;
        public static bool hasInterstitial(CBLocation location) => Time.realtimeSinceStartup >= interAt;

        public static void showInterstitial(CBLocation location)
        {
            if (!hasInterstitial(location))
                return;
            interAt = float.PositiveInfinity;
            Shown.Add("interstitial");
        }

        /// <summary>Nothing cached, nothing shown.</summary>
        public static void Reset()
        {
            videoAt = interAt = float.PositiveInfinity;
            Shown.Clear();
        }
    }
}
