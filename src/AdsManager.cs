/*
 * A singleton that is created lazily: the private constructor runs once, on the first read of
 * Instance. It builds one request, loads the banner, interstitial and rewarded video with it, and
 * then starts Unity Ads. No method here loads an ad again, and ShowInterstitial quietly does
 * nothing when IsLoaded is false.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Loads the banner, interstitial and rewarded video once, and starts Unity Ads with unityID.
/// </summary>
public class AdsManager {
    private static AdsManager instance;

    /// <summary>
    /// The initializer runs before the constructor body, so Initialize always gets this default;
    /// changing the field afterwards has no effect.
    /// </summary>
    public string unityID = "unity-game-id";

    internal BannerView banner;
    internal InterstitialAd interstitial;
    private RewardBasedVideoAd rewardVideo;

    public static AdsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdsManager();
            }
            return instance;
        }
    }

    private AdsManager()
    {
        AdRequest request = new AdRequest.Builder().Build();
        banner = new BannerView("banner-unit-id", AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(request);
        interstitial = new InterstitialAd("interstitial-unit-id");
        interstitial.LoadAd(request);
        rewardVideo = RewardBasedVideoAd.Instance;
        rewardVideo.LoadAd(request, "video-unit-id");
        Advertisement.Initialize(unityID);
    }

    public void HideBanner()
    {
        banner.Hide();
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    /// <summary>Shows a loaded video and hands its reward to handler; false when none is loaded.</summary>
    public bool ShowVideoReward(EventHandler<Reward> handler)
    {
        if (!rewardVideo.IsLoaded())
        {
            return false;
        }
        // The handler is attached only while Show runs, so it receives a reward raised during Show
        // but none raised later.
        rewardVideo.OnAdRewarded += handler;
        rewardVideo.Show();
        rewardVideo.OnAdRewarded -= handler;
        return true;
    }
}
