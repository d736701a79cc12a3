/*
 * Runs the main-menu ad controls. On load it fetches the AdvertisementManager singleton and serves
 * an Ogury ad. Every frame it shows the more-apps and video buttons only while their ads are
 * ready, and each button handler logs an analytics event before showing its ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdvertisementMainMenu : MonoBehaviour
{
    private AdvertisementManager adManager;
    public GameObject moreAppsButton;
    public GameObject showVideoButton;

    private void Awake()
    {
        // The singleton must be fetched first, because ShowOguryAd calls through it.
        GetAdvertisementManager();
        ShowOguryAd();
    }

    public void ShowVideoMenuButton()
    {
        if (adManager.IsUnityVideoReady())
        {
            GoogleAnalytics.Client.SendEventHit("VideoMenu", "Unity", string.Empty, 0, false);
            // The 100-coin reward for a finished video is granted in
            // AdvertisementManager.HandleShowResult, not here.
            adManager.ShowUnityAds();
            
        }
    }

    private void ShowOguryAd()
    {
        adManager.ShowOgury();
    }

    private void GetAdvertisementManager()
    {
        adManager = AdvertisementManager._instance;
    }

    private void OnDisable()
    {
        CancelInvoke();
    }

    private void Update()
    {
        if (adManager.IsChartboostMoreAppsReady())
        {
            moreAppsButton.SetActive(true);
        }
        else
        {
            moreAppsButton.SetActive(false);
        }

        if (adManager.IsUnityVideoReady())
        {
            showVideoButton.SetActive(true);
        }
        else
        {
            showVideoButton.SetActive(false);
        }
    }
    public void ShowMoreApps()
    {
        if (adManager.IsChartboostMoreAppsReady())
        {
            GoogleAnalytics.Client.SendEventHit("Chartboost", "MoreApps", string.Empty, 0, false);
            adManager.ShowChartboostMore();
        }
    }
}
