// A plain stand-in for the AdMob plug-in (GoogleMobileAd): an interstitial is ready once loaded and
// used up when shown.
using UnityEngine;

public static class GoogleMobileAd
{
    public static bool IsInterstitialReady { get; internal set; }

    public static void Init()
    {
        Debug.Log("AdMob: initialized");
    }

    public static void LoadInterstitialAd()
    {
        IsInterstitialReady = true;
        Debug.Log("AdMob: interstitial loaded");
    }

    public static void ShowInterstitialAd()
    {
        Debug.Log("AdMob: shows the interstitial");
        IsInterstitialReady = false;
    }
}
