// Stand-in for the AdColony SDK (AdColony.Ads), an ad service that is not rebuilt: a requested video
// ad arrives a second later; showing it records it, grants its reward and closes it.
using System;
using UnityEngine;

namespace AdColony
{
    public class InterstitialAd
    {
        internal float readyAt;
        public string ZoneId { get; internal set; }
        public bool Expired { get; internal set; }
    }

    public static class Ads
    {
        public static event Action<string, bool, string, int> OnRewardGranted;
        public static int TimesShown { get; private set; }

        public static void Configure(string appId, params string[] zoneIds) { }

        /// <summary>The ad for the zone, which can be shown once it has loaded.</summary>
        public static InterstitialAd RequestInterstitialAd(string zoneId) =>
            new InterstitialAd { ZoneId = zoneId, readyAt = Time.realtimeSinceStartup + 1 };

        public static bool IsReady(InterstitialAd ad) => ad != null && !ad.Expired && Time.realtimeSinceStartup >= ad.readyAt;

        public static void ShowAd(InterstitialAd ad)
        {
            if (!IsReady(ad))
                return;
            ad.Expired = true;
            TimesShown++;
            OnRewardGranted?.Invoke(ad.ZoneId, true, "reward", 1);
        }
    }
}
