/*
 * Callers set EVideoReason, check a network with its ready method and call its show method, which
 * sets VideoActive. Awake creates the AdMob banners, starts each network and caches the first
 * Chartboost video and interstitial, AdColony ad and AdMob interstitial. Each show call queues the
 * next ad. A finished Unity video, a Chartboost completion and an AdColony reward all lead to
 * VideoEnded.
 */
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Keeps the ad networks for the whole session: AdMob banners and interstitials, Chartboost videos
/// and interstitials, and Unity Ads and AdColony videos. A video watched to its end grants the reward
/// its reason names, then tells the game that no video plays any more.
/// </summary>
public class AdvertisementManager : MonoBehaviour
{
    public enum VideoReason { none, freeReward, doubleMoney }
    public enum LastInter { admob, chartboost }

    public delegate void AdvertisementDelegate();

    public static event AdvertisementDelegate OnFreeReward;
    public static event AdvertisementDelegate OnDoubleMoney;
    public static event AdvertisementDelegate OnVideoPassive;

    public static AdvertisementManager Instance;
    /// <summary>
    /// VideoActive is true from a show-video call until VideoEnded runs, or until a Unity video
    /// ends without finishing.
    /// </summary>
    public static bool VideoActive;

    public string unityGameId;
    public string admobBannerId;
    public string admobInterId;
    public string adColonyAppId;
    public string adColonyZoneId;

    [HideInInspector]
    public VideoReason EVideoReason;
    [HideInInspector]
    public LastInter ELastInter;
    [HideInInspector]
    public float videoTimeStamp;
    [HideInInspector]
    public bool doubleWatched;

    public BannerView admobBannerSmart;
    public BannerView admobBannerPause;

    private InterstitialAd admobInter;
    private AdColony.InterstitialAd adColonyAd;

    private void Awake()
    {
        // One manager for the session: a copy from reopening the start scene destroys itself.
        if (Instance != null)
        {
            Destroy(gameObject);
            // Returning here keeps the copy from creating banners or subscribing to the network
            // callbacks a second time.
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        admobBannerSmart = new BannerView(admobBannerId, AdSize.SmartBanner, AdPosition.Bottom);
        admobBannerPause = new BannerView(admobBannerId, AdSize.MediumRectangle, AdPosition.Center);

        Advertisement.Initialize(unityGameId);
        Chartboost.didCompleteRewardedVideo += OnChartboostVideoCompleted;
        Chartboost.cacheRewardedVideo(CBLocation.Default);
        Chartboost.cacheInterstitial(CBLocation.Default);
        AdColony.Ads.OnRewardGranted += OnAdColonyRewardGranted;
        AdColony.Ads.Configure(adColonyAppId, adColonyZoneId);
        adColonyAd = AdColony.Ads.RequestInterstitialAd(adColonyZoneId);

        admobInter = new InterstitialAd(admobInterId);
        // A shown interstitial is used up; the next one starts loading as it closes.
        admobInter.OnAdClosed += (sender, args) => admobInter.LoadAd(new AdRequest.Builder().Build());
        admobInter.LoadAd(new AdRequest.Builder().Build());
    }

    private void OnDestroy()
    {
        // Only the kept instance subscribed in Awake, so a destroyed copy has nothing to remove.
        if (Instance != this)
            return;
        Chartboost.didCompleteRewardedVideo -= OnChartboostVideoCompleted;
        AdColony.Ads.OnRewardGranted -= OnAdColonyRewardGranted;
    }

    void OnChartboostVideoCompleted(CBLocation location, int reward)
    {
        // The location and reward amount are not read; the reward comes from EVideoReason.
        VideoEnded();
    }

    void OnAdColonyRewardGranted(string zoneId, bool success, string name, int amount)
    {
        VideoEnded();
    }

    public void LoadBanners()
    {
        admobBannerSmart.LoadAd(new AdRequest.Builder().Build());
        admobBannerPause.LoadAd(new AdRequest.Builder().Build());
        // Both banners load hidden; showing them is left to the callers.
        admobBannerSmart.Hide();
        admobBannerPause.Hide();
    }

    public bool IsUnityVideoReady()
    {
        return Advertisement.IsReady("rewardedVideo");
    }

    public void ShowUnityVideo()
    {
        VideoActive = true;
        // Only ShowResult.Finished grants a reward. A skipped or failed video clears VideoActive
        // and raises neither a reward event nor OnVideoPassive.
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = (result) =>
        {
            if (result == ShowResult.Finished)
                VideoEnded();
            else
                VideoActive = false;
        } });
    }

    public bool IsChartboostVideoReady()
    {
        return Chartboost.hasRewardedVideo(CBLocation.Default);
    }

    public void ShowChartboostVideo()
    {
        VideoActive = true;
        Chartboost.showRewardedVideo(CBLocation.Default);
        // The next rewarded video is cached right after this one is shown, just as the next
        // AdColony ad is requested after showing.
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    public bool IsAdColonyVideoReady()
    {
        return AdColony.Ads.IsReady(adColonyAd);
    }

    public void ShowAdColonyVideo()
    {
        VideoActive = true;
        AdColony.Ads.ShowAd(adColonyAd);
        adColonyAd = AdColony.Ads.RequestInterstitialAd(adColonyZoneId);
    }

    public bool IsAnyVideoReady()
    {
        // The networks are checked in this order with short-circuiting, so Unity Ads is asked
        // first.
        return IsUnityVideoReady() || IsChartboostVideoReady() || IsAdColonyVideoReady();
    }

    public bool IsChartboostInterReady()
    {
        return Chartboost.hasInterstitial(CBLocation.Default);
    }

    public void ShowChartboostInter()
    {
        ELastInter = LastInter.chartboost;
        Chartboost.showInterstitial(CBLocation.Default);
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public bool IsAdmobInterReady()
    {
        return admobInter.IsLoaded();
    }

    public void ShowAdmobInter()
    {
        ELastInter = LastInter.admob;
        // The next AdMob interstitial loads from the OnAdClosed handler set in Awake, not here.
        admobInter.Show();
    }

    /// <summary>
    /// A video was watched to its end: its reason's reward, then the news that no video plays.
    /// </summary>
    void VideoEnded()
    {
        // VideoActive and the time stamp change before any event fires, so handlers already see
        // the video as over.
        VideoActive = false;
        videoTimeStamp = Time.realtimeSinceStartup;

        if (EVideoReason == VideoReason.freeReward && OnFreeReward != null)
            OnFreeReward();
        else if (EVideoReason == VideoReason.doubleMoney && OnDoubleMoney != null)
            OnDoubleMoney();
        // Resetting to none means a later completion callback without a new reason grants nothing.
        // With doubleMoney set, a finished video fires OnDoubleMoney once, the reason becomes
        // none, and then OnVideoPassive fires.
        EVideoReason = VideoReason.none;

        if (OnVideoPassive != null)
            OnVideoPassive();
    }
}
