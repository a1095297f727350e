// Stand-in for Google Mobile Ads (GoogleMobileAds.Api, AdMob), an ad service that is not rebuilt:
// banners load and are shown or hidden; an interstitial is ready a second after it is asked to load,
// and Show records it and closes it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom, Center }

    public enum AdSize { Banner, SmartBanner, MediumRectangle }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        bool loaded, shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        /// <summary>On screen: loaded and not hidden.</summary>
        public bool IsVisible => loaded && shown;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            shown = true;
        }

        public void Show() => shown = true;
        public void Hide() => shown = false;
    }

    public class InterstitialAd
    {
        float readyAt = float.PositiveInfinity;

        public InterstitialAd(string adUnitId) { }

        public event EventHandler<EventArgs> OnAdClosed;
        public int TimesShown { get; private set; }

        public void LoadAd(AdRequest request) => readyAt = Time.realtimeSinceStartup + 1;
        public bool IsLoaded() => Time.realtimeSinceStartup >= readyAt;

        public void Show()
        {
            if (!IsLoaded())
                return;
            TimesShown++;
            readyAt = float.PositiveInfinity;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
