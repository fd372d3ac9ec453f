// Stand-in for the Google Mobile Ads SDK: no ad is fetched or shown. A load succeeds, a shown
// interstitial or banner is only marked as such, and a shown video reports one reward.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        public bool IsShown { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            IsShown = true;
        }

        public void Hide()
        {
            Debug.Log("Ads: banner hidden");
            IsShown = false;
        }
    }

    public class InterstitialAd
    {
        private bool loaded;

        public bool IsShown { get; private set; }

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            // Marks the ad as loaded at once, without fetching it, where the real SDK loads
            // asynchronously.
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Debug.Log("Ads: interstitial shown");
            IsShown = loaded;
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd instance;
        private bool loaded;

        public event EventHandler<Reward> OnAdRewarded;

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (instance == null) instance = new RewardBasedVideoAd();
                return instance;
            }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>Reports one reward; the video is no longer loaded until loaded again.</summary>
        public void Show()
        {
            if (!loaded) return;
            Debug.Log("Ads: rewarded video shown");
            loaded = false;
            // Reports a fixed reward inside Show, where the real SDK reports it later, after the
            // video has been watched.
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "coins", Amount = 1 });
        }
    }
}
