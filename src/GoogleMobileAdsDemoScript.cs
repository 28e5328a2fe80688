/*
 * Creates, loads and shows Google Mobile Ads banner and interstitial ads through static members,
 * so other scripts can call them without holding a reference to this component. RequestBanner and
 * RequestInterstitial each destroy any earlier ad, build a new one from the IDs in
 * AdNetworkID_Android, attach handlers that only log, and start loading with an empty request.
 * ShowInterstitial and destroyBannerr work on the shared static fields, so the matching Request
 * call must run before them.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

/// <summary>
/// Its constructor takes a Type and keeps nothing, so the attribute holds no data.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    /// <summary>
    /// The one current banner. It is static, so every instance and every caller share it, and each
    /// RequestBanner call replaces it.
    /// </summary>
    public static BannerView bannerView;

    public static InterstitialAd interstitial;

    public void Start()
    {
    }

    public void Update()
    {
    }

    /// <summary>
    /// bannerView is only assigned in RequestBanner, so this needs that call first. The field still
    /// refers to the destroyed view afterwards.
    /// </summary>
    public static void destroyBannerr()
    {
        bannerView.Destroy();
    }
    public static void RequestBanner()
    {
        // Destroying the old view before making a new one means repeated calls never leave an
        // earlier banner on screen.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = new BannerView(AdNetworkID_Android.AD_MOB_ID, AdSize.Banner, AdPosition.TopLeft);
        // Every handler only prints to the log, and none of them changes game state.
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    public static void RequestInterstitial()
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        // Each interstitial is loaded for one show, so calling this again is how a fresh ad gets
        // loaded.
        interstitial = new InterstitialAd(AdNetworkID_Android.AD_MOB_INTERSTITIAL_ID);
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// IsLoaded stays false until the load started by RequestInterstitial finishes. A call before
    /// that only logs a line, and it does not start a new request.
    /// </summary>
    public static void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet");
        }
    }

    public static void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public static void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public static void HandleAdClosed(object sender, EventArgs args)
    {    
        print("HandleAdClosed event received");
    }

    public static void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    public static void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public static void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public static void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public static void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
}
