/*
 * Shows in-game ad hooks through the persistent AdvertisementManager singleton. It keeps the
 * more-apps object visible only while a Chartboost more-apps ad is cached, and after a loss it
 * shows an AdMob interstitial or requests one.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdvertisementInGame : MonoBehaviour
{
    private AdvertisementManager adManager;
    public GameObject moreApps;

    private void Awake()
    {
        GetAdvertisementManager();
    }

    private void FixedUpdate()
    {
        // This runs every physics step, so the object follows readiness live, but it stops
        // updating while Time.timeScale is 0.
        if (adManager.IsChartboostMoreAppsReady())
        {
            moreApps.SetActive(true);
        }
        else
        {
            moreApps.SetActive(false);
        }
    }

    public void AfterLoseAdvertise()
    {
        // When no interstitial is loaded, a load is requested so one can be ready after a later
        // loss.
        if(adManager.IsAdmobInterReady())
        {
            adManager.ShowAdmobInter();
        }else
            adManager.CacheAdmobInter();
    }

    public void ShowMoreApps()
    {
        if (adManager.IsChartboostMoreAppsReady())
        {
            
            adManager.ShowChartboostMore();
        }
    }

    private void GetAdvertisementManager()
    {
        adManager = AdvertisementManager._instance;
    }
}
