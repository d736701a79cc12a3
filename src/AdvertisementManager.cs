/*
 * Keeps one ad and notification hub alive across scenes, reached through the static _instance.
 * Awake starts the Chartboost, AdMob, WPresage and OneSignal SDKs, requests an AdMob interstitial
 * and a Chartboost more-apps ad, then starts the async load of Menu2, so the scene holding this
 * object also needs a LoadingManager. The menu and in-game scripts call its readiness checks and
 * show methods. A completed Chartboost rewarded video or a finished Unity rewarded video each adds
 * 100 coins to MenuManager.coinCount and saves it.
 */
using System.Collections.Generic;
using UnityEngine;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class AdvertisementManager : MonoBehaviour
{
    public bool isInstance;
    public static AdvertisementManager _instance = null;
    private WHandlerImpl handlerImpl;
    private ShowOptions options;
    
    private void Awake(){
        // Keeps the object alive through the Menu2 load that ContinueFetchFunc starts at the end
        // of Awake.
        DontDestroyOnLoad(this);
        if (_instance == null)
        {
            isInstance = true;
            Debug.Log("Instance Set!"+isInstance);
            _instance = this;
        }else if(_instance != null ||_instance != this){
            Debug.Log("Destroyed "+isInstance);
            Destroy(this);
        }
        options = new ShowOptions();
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        GoogleMobileAd.Init();
        WPresage.Initialize();
        handlerImpl = new WHandlerImpl();
        OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER",
        new OneSignal.NotificationReceived(HandleNotification));
        ContinueFetchFunc();
    }

    void didCompleteRewardedVideo(CBLocation location, int reward){
		MenuManager.coinCount+=100;
		SaveCoin();
	}


    private void SaveCoin ()
	{
		// Writes the whole running total under the Coin key, the same key that InGameMenu.SaveCoin
		// adds session coins to.
		PlayerPrefs.SetInt("Coin",MenuManager.coinCount);
	}

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
				// Only a fully watched video pays out; skipped and failed results just log.
				MenuManager.coinCount+=100;
				SaveCoin();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    private void ContinueFetchFunc()
    {
        CacheAdmobInter();
        CacheChartboostMoreApps();
        // Sets the static limit on PlayerFailSystem before any gameplay scene is loaded.
        PlayerFailSystem.hitLimit = 1;
        // FindObjectOfType returns null when no LoadingManager exists in the loaded scenes, and
        // the next call would then throw.
        var lm = (LoadingManager)GameObject.FindObjectOfType(typeof(LoadingManager));
        lm.StartAsyncLoad("Menu2");
    }

    public bool IsAdmobInterReady()
    {
        return GoogleMobileAd.IsInterstitialReady;
    }

    public bool IsChartboostMoreAppsReady()
    {
        // Every Chartboost call here uses the HomeScreen location, so caching, checking and
        // showing all refer to the same ad slot.
        return Chartboost.hasMoreApps(CBLocation.HomeScreen);
    }

    public bool IsUnityVideoReady()
    {
        return Advertisement.IsReady("rewardedVideo");
    }

    public void CacheChartboostMoreApps()
    {
        Chartboost.cacheMoreApps(CBLocation.HomeScreen);
    }

    public void CacheAdmobInter()
    {
        GoogleMobileAd.LoadInterstitialAd();
    }

    public void ShowChartboostInter()
    {
        Chartboost.showInterstitial(CBLocation.HomeScreen);
    }

    public void ShowChartboostMore()
    {
        Chartboost.showMoreApps(CBLocation.HomeScreen);
    }

    public void ShowChartboostVideo()
    {
        Chartboost.showRewardedVideo(CBLocation.HomeScreen); 
    }

    public void ShowAdmobInter()
    {
        GoogleMobileAd.ShowInterstitialAd();
    }

    public void ShowOgury()
    {
        WPresage.AdToServe(handlerImpl);
    }

    public void ShowUnityAds(){
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }
    private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        
    }
}

 public class WHandlerImpl : WPresage.IADHandler

{ 

  public void OnAdNotFound()

   {

    Debug.Log("onAdNotFound");

   }

    public void OnAdFound()

   {

     Debug.Log("onAdFound");

   }

    public void OnAdClosed()

  {

    Debug.Log("onAdClosed");

  }

}
