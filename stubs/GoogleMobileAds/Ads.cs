// Stand-in for the Google Mobile Ads SDK: no network and no ad UI. Loading an ad succeeds at once
// (OnAdLoaded is raised inside LoadAd), and showing or destroying one is recorded in public
// properties, written to the log, and for interstitials added to InterstitialAd.ShownAds
// (StandIn.Host.Reset clears that list and MobileAds.AppId).
// The SDK's own event-argument types (AdFailedToLoadEventArgs, Reward, CustomNativeEventArgs,
// MediationExtras) live in src/GoogleMobileAds/Api, so this file has to be compiled together with
// them and carries the same platform guard they do.
#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR
using System;
using System.Collections.Generic;
using UnityEngine;

// Loads never fail and there is no ad screen to click, so some events are never raised.
#pragma warning disable CS0067

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>The app id of the last Initialize call; null until it is called.</summary>
        public static string AppId { get; private set; }

        static MobileAds()
        {
            StandIn.Host.Resets.Add(() => AppId = null);
        }

        public static void Initialize(string appId)
        {
            AppId = appId;
            Debug.Log("MobileAds: initialized with app id " + appId);
        }
    }

    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    /// <summary>Only named as a property type by CustomNativeEventArgs; this stand-in never makes one.</summary>
    public class CustomNativeTemplateAd
    {
    }

    /// <summary>What banners and interstitials share: their events, loading and destroying.</summary>
    public abstract class Ad
    {
        protected Ad(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public string AdUnitId { get; private set; }
        public bool Loaded { get; protected set; }
        public bool Destroyed { get; private set; }

        public void LoadAd(AdRequest request)
        {
            if (Destroyed)
            {
                Debug.Log(GetType().Name + " " + AdUnitId + ": LoadAd on a destroyed ad is ignored");
                return;
            }
            Loaded = true;
            Debug.Log(GetType().Name + " " + AdUnitId + ": loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            Loaded = false;
            Destroyed = true;
            Debug.Log(GetType().Name + " " + AdUnitId + ": destroyed");
        }

        /// <summary>There is no ad screen: an ad that opens closes at once.</summary>
        protected void OpenAndClose()
        {
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId)
        {
            Size = adSize;
            Position = position;
        }

        public AdSize Size { get; private set; }
        public AdPosition Position { get; private set; }
    }

    public class InterstitialAd : Ad
    {
        /// <summary>Every interstitial shown so far, in order. Tests may read or clear it.</summary>
        public static readonly List<InterstitialAd> ShownAds = new List<InterstitialAd>();

        static InterstitialAd()
        {
            StandIn.Host.Resets.Add(ShownAds.Clear);
        }

        public InterstitialAd(string adUnitId) : base(adUnitId)
        {
        }

        public bool Shown { get; private set; }

        public bool IsLoaded()
        {
            return Loaded;
        }

        /// <summary>
        /// A loaded ad is shown once: it is recorded, opens and closes, and is no longer loaded
        /// afterwards. Showing an ad that is not loaded does nothing.
        /// </summary>
        public void Show()
        {
            if (!Loaded)
            {
                Debug.Log("InterstitialAd " + AdUnitId + ": Show ignored, the ad is not loaded");
                return;
            }
            Loaded = false;
            Shown = true;
            ShownAds.Add(this);
            Debug.Log("InterstitialAd " + AdUnitId + ": shown");
            OpenAndClose();
        }
    }
}
#endif
