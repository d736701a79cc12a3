/*
 * Checks the start-up scene and the Menu2 scene: services at start-up, stored coins, browsing and
 * buying cars, paint colours, control sets, menu ads, the downloaded popup, reminders, the menu
 * fade and the turntable. Each case starts at the menu the GameTest constructor reaches, taps
 * buttons by name, and reads UI values, PlayerPrefs, statics and Engine.Log counts. Cases that
 * need the moment before the menu loads, or other popup settings, call Fresh again to restart the
 * run.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class LoadingAndMenuTests : GameTest
{
    [Fact]
    public void Job01_StartUp_StartsTheServicesShowsTheOverlayAndLoadsTheMenu()
    {
        // Fresh restarts without the constructor's 0.1 s run, so the overlay is seen before any
        // frame, and a single Engine.Frame then loads Menu2.
        Fresh();
        var overlay = Find("LoadingOverlay").GetComponent<CanvasGroup>();
        Assert.True(overlay.alpha == 1 && overlay.blocksRaycasts);
        Assert.Equal(1, PlayerFailSystem.hitLimit);
        Assert.True(GoogleMobileAd.IsInterstitialReady);
        Assert.True(Chartboost.hasMoreApps(CBLocation.HomeScreen));
        Assert.Equal(1, Logged("OneSignal: push notifications started for YOUR_ONESIGNAL_APP_ID"));
        Engine.Frame();
        Assert.Equal("Menu2", Engine.SceneName);
        // The static instance must be the component found in the loaded scene.
        Assert.Same(AdvertisementManager._instance, Object.FindObjectOfType(typeof(AdvertisementManager)));
    }

    [Fact]
    public void Job02_Coins_AFirstRunStores300AndTheTextShowsTheStoredCount()
    {
        // A first run with no stored coins writes 300. MenuWith stores 1234 and reloads Menu2, so
        // the text is read from PlayerPrefs again.
        Assert.Equal(300, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("300", Text("Coins"));
        MenuWith(1234);
        Assert.Equal("1234", Text("Coins"));
    }

    [Fact]
    public void Job03_BrowseCars_AnUnownedCarShowsItsPriceHidesPlayAndKeepsTheLastOwnedCar()
    {
        // Right moves from 001 to 002, which is owned and becomes the chosen car. Two more reach
        // 004, which is not owned: it shows its 1500 price, hides Play and leaves carID at 002.
        Tap("Right");
        Assert.Equal("002", GameManager.carID);
        Tap("Right", "Right");
        Assert.Equal("004", ShownCar().name);
        Assert.Equal("1500", Text("Price"));
        Assert.Null(Find("Play"));
        Assert.Equal("002", GameManager.carID);
    }

    [Fact]
    public void Job03_BrowseCars_TheArrowsWrapBothWays()
    {
        // Left from 001 wraps to 044, priced 21500, and Right from there wraps back to 001.
        Tap("Left");
        Assert.Equal("044", ShownCar().name);
        Assert.Equal("21500", Text("Price"));
        Tap("Right");
        Assert.Equal("001", ShownCar().name);
        Assert.Equal("001", GameManager.carID);
        Assert.NotNull(Find("Play"));
    }

    [Fact]
    public void Job04_BuyACar_TakesThePriceAndChoosesTheCar()
    {
        // With 2000 coins, car 003 costs 1000 and leaves 1000. The Car2 key marks it as bought,
        // and the analytics line records the coins before buying and the index 2.
        MenuWith(2000);
        Tap("Right", "Right", "Buy");
        Assert.Equal(1000, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
        Assert.Equal("003", GameManager.carID);
        Assert.Equal(1, Logged("Analytics: Buy / Coin 2000 / Car 2"));
        Assert.Equal(1, Logged("AudioSource plays select"));
        Assert.True(Find("Buy") == null && Find("Play") != null);
    }

    [Fact]
    public void Job04_BuyACar_WithTooFewCoinsOnlyTheWrongSoundPlays()
    {
        // Three rights reach 004 at 1500, more than the 300 coins, so nothing is charged or bought
        // and carID stays at 002.
        Tap("Right", "Right", "Right", "Buy");
        Assert.Equal(1, Logged("AudioSource plays wrong"));
        Assert.Equal(300, MenuManager.coinCount);
        Assert.Equal(300, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car3"));
        Assert.Equal("002", GameManager.carID);
        Assert.NotNull(Find("Buy"));
    }

    [Fact]
    public void Job05_PaintColour_ArrowsAndPaletteRepaintTheModelAndTheGameCar()
    {
        // ColorRight moves from colour 1 to colour 2, whose swatch is black and whose material
        // goes into body slot 3. Color5 moves the tick to 5, and the game car gets the same
        // material.
        Tap("ColorRight");
        Assert.Equal(new Color(0, 0, 0), Find("Swatch").GetComponent<Image>().color);
        Assert.Equal("Mats/2", Paint(ShownCar())[3]);
        Tap("Color5");
        Assert.True(Find("Tick5") != null && Find("Tick2") == null);
        Assert.Equal("Mats/5", Paint(ShownCar())[3]);
        Tap("Play");
        Assert.Equal("Mats/5", Paint(Car)[3]);
    }

    [Fact]
    public void Job05_PaintColour_TheArrowsWrapBothWays()
    {
        // Left from colour 1 wraps to 13, and Right from 13 wraps back to 1.
        Tap("ColorLeft");
        Assert.Equal(13, PlayerCarMaterials.clr);
        Assert.Equal(new Color(230f / 255, 1, 0), Find("Swatch").GetComponent<Image>().color);
        Tap("ColorRight");
        Assert.Equal(1, PlayerCarMaterials.clr);
    }

    [Fact]
    public void Job05_PaintColour_010_013_And038RepaintTheirSeparatePart()
    {
        (int rights, string part, int slot)[] cars = { (9, "parts/tail gate", 1), (3, "tail gate", 0), (25, "headlights", 1) };
        // The right taps add up from 001: 9 reach 010, 3 more reach 013 and 25 more reach 038.
        // Each of these cars has its own part and slot, which starts at Mats/1 and follows the
        // colour arrows.
        foreach (var (rights, part, slot) in cars)
        {
            for (int i = 0; i < rights; i++)
            {
                Tap("Right");
            }
            Assert.Equal("Mats/1", Paint(ShownCar(), part)[slot]);
            Tap("ColorRight");
            Assert.Equal("Mats/2", Paint(ShownCar(), part)[slot]);
        }
        // No error line may be logged while these cars are shown and painted.
        Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Error"));
    }

    [Fact]
    public void Job06_SettingsAndControls_TheChosenSetShowsInTheGameAndTiltSteers()
    {
        // The control sets are 0 wheel, 1 sensor and 2 arrows, and the choice lasts through a game
        // and the return to the menu.
        Tap("Settings");
        Assert.True(Find("SettingsMenu") != null && Find("Menu") == null && Find("TouchPad") == null);
        Tap("ControlsRight");
        Assert.Equal(1, MenuManager.ControlType);
        Assert.True(Find("Sensor") != null && Find("Wheel") == null);
        Tap("Back");
        Assert.True(Find("Menu") != null && Find("SettingsMenu") == null);
        Tap("Play");
        Assert.True(Find("SensorControls") != null && Find("WheelControls") == null && Find("ArrowControls") == null);
        // With the sensor set, a tilt of 0.5 becomes the horizontal axis unchanged.
        Do("tilt", "0.5");
        Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Horizontal"));
        Tap("Pause", "Menu", "Settings");
        Assert.True(Find("Sensor") != null && Find("Wheel") == null);
        Tap("ControlsRight");
        Assert.Equal(2, MenuManager.ControlType);
        Assert.True(Find("Arrows") != null && Find("Sensor") == null);
    }

    [Fact]
    public void Job06_SettingsAndControls_TheControlArrowsWrapBothWays()
    {
        // Left from 0 wraps to 2, and Right from 2 wraps back to 0.
        Tap("Settings", "ControlsLeft");
        Assert.Equal(2, MenuManager.ControlType);
        Assert.True(Find("Arrows") != null && Find("Wheel") == null);
        Tap("ControlsRight");
        Assert.Equal(0, MenuManager.ControlType);
        Assert.True(Find("Wheel") != null && Find("Arrows") == null);
    }

    [Fact]
    public void Job07_Play_SendsTheHitAndLoadsTheGame()
    {
        Tap("Play");
        Assert.Equal("Game", Engine.SceneName);
        // The play hit reports the defaults: colour 1, car 001 and control set 0.
        Assert.Equal(1, Logged("Analytics: Mat 1 / Car 001 / Ctrl 0"));
    }

    [Fact]
    public void Job07_Exit_Quits()
    {
        Tap("Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void Job08_MenuAds_AFinishedVideoGives100CoinsAndMoreAppsStaysReady()
    {
        // A finished video adds 100 coins, taking 300 to 400, and the Chartboost video call adds
        // another 100 to reach 500.
        Tap("Video");
        Assert.Equal(400, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("400", Text("Coins"));
        Tap("MoreApps");
        Assert.Equal(1, Logged("Chartboost: shows More Apps at Home Screen"));
        Assert.Equal(1, Logged("Analytics: Chartboost / MoreApps / "));
        Assert.NotNull(Find("MoreApps"));
        AdvertisementManager._instance.ShowChartboostVideo();
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        AdvertisementManager._instance.ShowChartboostInter();
        AdvertisementManager._instance.ShowAdmobInter();
        Assert.Equal(1, Logged("Chartboost: shows an interstitial at Home Screen"));
        Assert.Equal(1, Logged("AdMob: shows the interstitial"));
    }

    [Fact]
    public void Job08_MenuAds_ASkippedOrFailedVideoGivesNothing()
    {
        // The result is set before each tap, so one case covers both a skipped and a failed video,
        // and neither may change the 300 coins.
        foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.result = result;
            Tap("Video");
        }
        Assert.Equal(300, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("300", Text("Coins"));
    }

    [Fact]
    public void Job09_OguryAd_TheHandlerLogsTheAdFoundAndClosed()
    {
        // At start-up the Ogury stub reports an ad found and then closed, and each is logged once.
        Assert.Equal(1, Logged("onAdFound"));
        Assert.Equal(1, Logged("onAdClosed"));
    }

    [Fact]
    public void Job10_Popup_ShowsTheDownloadedImageClosesAndOpensTheLink()
    {
        // The popup host serves the published settings and an image 320 pixels wide. Open reports
        // the click and opens the link, and Close hides the popup.
        var popup = Find("Popup").GetComponent<CanvasGroup>();
        Assert.True(popup.alpha == 1 && popup.interactable);
        Assert.Equal(320, Find("PopupImage").GetComponent<Image>().sprite.texture.width);
        Tap("Open");
        Assert.Equal(1, Logged("Analytics: PopUp / Clicked / "));
        Assert.Equal(1, Logged("OpenURL https://www.popup-host.example/more-games"));
        Tap("Close");
        Assert.True(popup.alpha == 0 && !popup.interactable);
    }

    [Fact]
    public void Job10_Popup_WithShowPopupFalseStaysHiddenAndLetsTapsThrough()
    {
        Fresh();
        // This must come after Fresh, which puts the published settings back, and before
        // Engine.Run, when the settings are requested.
        PopupHost.Settings = "{\"showPopup\": false}";
        Engine.Run(0.1f);
        var popup = Find("Popup").GetComponent<CanvasGroup>();
        Assert.True(popup.alpha == 0 && !popup.blocksRaycasts);
        Assert.Null(Find("PopupImage").GetComponent<Image>().sprite);
    }

    [Fact]
    public void Job11_Reminders_FourAreScheduled()
    {
        // The delays in seconds are 6 hours, 1 day, 3 days and 10 days.
        foreach (var (id, delay) in new[] { (1, 21600), (2, 86400), (3, 259200), (4, 864000) })
        {
            Assert.Equal(1, Logged("Notification " + id + " in " + delay + " s: Drive! / We miss you in the city"));
        }
    }

    [Fact]
    public void Job12_MenuFade_OutAndInOverTenFrames()
    {
        var menu = Find("Menu").GetComponent<CanvasGroup>();
        // The tap itself already takes the alpha to 0.8, and 0.16 s later it is 0. Back fades the
        // menu in the same way, from 0.2 to 1.
        Tap("Settings");
        Assert.Equal(0.8f, menu.alpha, 3);
        Engine.Run(0.16f);
        Assert.Equal(0, menu.alpha, 3);
        Tap("Back");
        Assert.Equal(0.2f, menu.alpha, 3);
        Engine.Run(0.16f);
        Assert.Equal(1, menu.alpha, 3);
    }

    [Fact]
    public void Job13_Turntable_Turns100DegreesASecond()
    {
        var turntable = Find("Showroom").transform;
        // Half a second at 100 degrees a second adds 50, taken mod 360 because the Euler angle
        // wraps.
        float start = turntable.eulerAngles.y;
        Engine.Run(0.5f);
        Assert.Equal((start + 50) % 360, turntable.eulerAngles.y, 2);
    }
}
