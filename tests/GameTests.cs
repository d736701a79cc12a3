/*
 * Drives the Game scene through the menu's Play button and checks the car, cameras, controls,
 * lights, crashes, coins, pause menu, traffic paint and log window. Each case inherits a fresh run
 * already at the menu. It taps into the game with Tap and Do, moves simulated time with Engine.Run
 * or a single Engine.Frame, and then reads component state or counts lines in Engine.Log. Many
 * timings are chosen to sit just past a threshold such as the crash grace time or a light delay,
 * so changing a Run length can move a check to the other side of it.
 */
using System;
using System.IO;
using System.Linq;
using EVP;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GameTests : GameTest
{
    /// <summary>
    /// These read through Car on every access, so after a Reset they refer to the new player car
    /// and not to the replaced one.
    /// </summary>
    static float Speed => Car.GetComponent<VehicleController>().speed;
    /// <summary>
    /// Looked up on each use because every load of the Game scene brings a new GameManager.
    /// </summary>
    static GameManager Manager => (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
    static PlayerCarLights Lights => Car.GetComponent<PlayerCarLights>();

    [Fact]
    public void Job14_Spawn_TheChosenCarAppearsAtTheStartWithTheMainCameraOnIt()
    {
        // From the first car, Right selects 002 and Color3 picks the third paint before Play loads
        // the game.
        Tap("Right", "Color3", "Play");
        Assert.Equal("002", Car.name);
        Assert.Equal("Mats/3", Paint(Car)[0]);
        Assert.Equal(new Vector3(10, 0, 20), Car.transform.position);
        // Yaw is compared to three decimals because the Euler angles come back as floats.
        Assert.Equal(90, Car.transform.eulerAngles.y, 3);
        Assert.Same(Car.transform, Manager.mainCam.target);
        Assert.True(Manager.mainCam.gameObject.activeSelf && !Manager.altCam.gameObject.activeSelf);
        // At the start only the chase camera exists, and the in-car cameras come later from the
        // camera button.
        Assert.Null(Find("Driver") ?? Find("Hood") ?? Find("Front"));
        Assert.Same(Car.transform, Find("TrafficSpawner").transform.parent);
        Assert.Equal(Vector3.zero, Find("TrafficSpawner").transform.localPosition);
        Assert.NotNull(Car.GetComponent<PlayerFailSystem>());
        Assert.NotNull(PlayerCameras.shakeBaseHood);
        Assert.Equal(2, Logged("AdMob: interstitial loaded"));
    }

    [Fact]
    public void Job15_ChaseCamera_DistanceAndHeightGrowWithSpeed()
    {
        Tap("Play");
        Do("press", "Gas");
        // Full gas for 2.48 s is expected to reach 20. With the effect off the distance stays 4.63
        // under gas, so 6.94 is about one and a half times that.
        Engine.Run(2.48f);
        Assert.Equal(20, Speed, 3);
        Assert.Equal(6.94f, Manager.mainCam.smoothFollowSettings.distance, 2);
        Assert.Equal(3.61f, Manager.mainCam.smoothFollowSettings.height, 2);
        Assert.Equal(12, Manager.altCam.smoothFollowSettings.distance, 2);
    }

    [Fact]
    public void Job15_ChaseCamera_InReverseItScalesByTheReverseTopSpeed()
    {
        Tap("Play");
        Do("press", "Brake");
        Engine.Run(2);
        Assert.Equal(-15, Speed, 3);
        // Reversing at -15 gives 9.25, which is twice the 4.63 seen with the effect off.
        Assert.Equal(9.25f, Manager.mainCam.smoothFollowSettings.distance, 2);
        Assert.Equal(8, Manager.altCam.smoothFollowSettings.height, 2);
    }

    [Fact]
    public void Job15_ChaseCamera_NoneOfItWithTheEffectOff()
    {
        Tap("Play");
        // Set after Play so that the flag lands on the Game scene's manager and not on the menu's.
        Manager.UseCameraEffect = false;
        Do("press", "Gas");
        Engine.Run(2);
        Assert.Equal(4.63f, Manager.mainCam.smoothFollowSettings.distance, 2);
    }

    [Fact]
    public void Job16_TouchControls_SetTheAxesSwapTheImagesAndLightTheBrakes()
    {
        Tap("Play");
        Do("press", "Gas");
        // The axes are read right after press, with no frame run, so the buttons must set them at
        // once.
        Assert.Equal(1, CrossPlatformInputManager.GetAxis("Vertical"));
        Assert.True(Alpha("Gas down") == 1 && Alpha("Gas up") == 0);
        Do("release", "Gas");
        Assert.True(Alpha("Gas down") == 0 && Alpha("Gas up") == 1);
        Do("press", "Brake");
        Assert.Equal(-1, CrossPlatformInputManager.GetAxis("Vertical"));
        // The brake lights come on while Brake is held, and they are also on during the handbrake.
        Assert.All(Lights.brakeLights, l => Assert.True(l.enabled));
        Do("release", "Brake");
        Do("press", "Handbrake");
        Assert.Equal(1, CrossPlatformInputManager.GetAxis("Jump"));
        Assert.True(Alpha("Handbrake down") == 1);
        Assert.All(Lights.brakeLights, l => Assert.True(l.enabled));
    }

    [Fact]
    public void Job16_ArrowControls_SteerAndTurnTheWheelButTiltDoesNot()
    {
        // ControlsLeft wraps from the wheel set (0) to the arrows (2) before the game loads.
        Tap("Settings", "ControlsLeft", "Back", "Play");
        Do("press", "Left");
        Assert.Equal(-1, CrossPlatformInputManager.GetAxis("Horizontal"));
        Assert.Equal(1, Alpha("Left"));
        // Child 5 turns about z only: 270, that is -90, for left and 90 for right, with no yaw.
        Assert.Equal(270, Car.transform.GetChild(5).localRotation.eulerAngles.z, 2);
        Assert.Equal(0, Car.transform.GetChild(5).localRotation.eulerAngles.y, 2);
        Do("release", "Left");
        Assert.Equal(0.3f, Alpha("Left"));
        Do("press", "Right");
        Assert.Equal(90, Car.transform.GetChild(5).localRotation.eulerAngles.z, 2);
        Do("release", "Right");
        // Tilt steers only with the sensor set, so here the horizontal axis must stay 0.
        Do("tilt", "0.5");
        Assert.Equal(0, CrossPlatformInputManager.GetAxis("Horizontal"));
    }

    [Fact]
    public void Job17_CarLights_ReverseLightsFollowTheDirectionAndBrakeLightsFade()
    {
        Tap("Play");
        // Half a second of forward roll comes first, then 1.4 s of brake, until the speed is below
        // zero and the reverse lights are on.
        Engine.Run(0.5f);
        Do("press", "Brake");
        Engine.Run(1.4f);
        Assert.True(Speed < 0);
        Assert.All(Lights.reverseLights, l => Assert.True(l.enabled));
        Do("release", "Brake");
        // The brake lights are still on 0.26 s after the release, and one more frame turns them
        // off.
        Engine.Run(0.26f);
        Assert.All(Lights.brakeLights, l => Assert.True(l.enabled));
        Engine.Frame();
        Assert.All(Lights.brakeLights, l => Assert.False(l.enabled));
        // A quick press, release and press, followed by a held brake, must leave the lights on at
        // brightness 10.
        Do("press", "Brake");
        Do("release", "Brake");
        Do("press", "Brake");
        Engine.Run(0.5f);
        Assert.All(Lights.brakeLights, l => Assert.True(l.enabled && l.brightness == 10));
        Do("release", "Brake");
        Do("press", "Gas");
        Engine.Run(3);
        Assert.All(Lights.reverseLights, l => Assert.False(l.enabled));
    }

    [Fact]
    public void Job18_Cameras_TheButtonCyclesThemAndTheInCarOnesBump()
    {
        // Each Camera tap moves one step through the cycle: main, alt, Driver, Hood, Front, then
        // back to main.
        Tap("Play", "Camera");
        Assert.True(Manager.altCam.gameObject.activeSelf && !Manager.mainCam.gameObject.activeSelf);
        Tap("Camera");
        Assert.NotNull(Find("Driver"));
        Engine.Run(0.2f);
        // At least five shakes in 0.2 s show that the in-car camera bumps continuously. The logged
        // amplitude is 0.01 at rest and 0.15 after five seconds of gas.
        Assert.True(PlayerCameras.shakeBaseDriver.shakeCount >= 5);
        Assert.Contains("Driver camera shakes 2 times by (0.01, 0.01, 0.01)", Engine.Log);
        Do("press", "Gas");
        Engine.Run(5);
        Assert.Contains("Driver camera shakes 2 times by (0.15, 0.15, 0.15)", Engine.Log);
        Tap("Camera");
        Assert.True(Find("Hood") != null && Find("Driver") == null);
        // Taken when the driver camera is left behind; the last assert shows its count no longer
        // grows.
        int driverShakes = PlayerCameras.shakeBaseDriver.shakeCount;
        Engine.Run(0.2f);
        Assert.True(PlayerCameras.shakeBaseHood.shakeCount >= 5);
        Tap("Camera");
        Assert.True(Find("Front") != null && Find("Hood") == null);
        Tap("Camera");
        Assert.True(Manager.mainCam.gameObject.activeSelf && Find("Front") == null);
        Assert.Equal(driverShakes, PlayerCameras.shakeBaseDriver.shakeCount);
    }

    [Fact]
    public void Job19_CrashAndFail_ShakesShowsTheFailedMenuAndTheInterstitial()
    {
        Tap("Play");
        // The 1.6 s run passes the grace time, so this crash counts and gives exactly one shake on
        // the main camera.
        Engine.Run(1.6f);
        Do("crash");
        Assert.Equal(1, PlayerCameras.shakeBaseMain.shakeCount);
        Engine.Run(0.5f);
        Assert.NotNull(Find("FailedImage"));
        // FailedImage shows 0.5 s after the crash and gives way to FailedMenu 0.7 s later, with
        // time scale and volume both at 0.
        Engine.Run(0.7f);
        Assert.True(Find("FailedMenu") != null && Find("FailedImage") == null);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, Logged("AdMob: shows the interstitial"));
    }

    [Fact]
    public void Job19_CrashAndFail_GraceTimeAndHitRateOnTheCameraInUse()
    {
        Tap("Play", "Camera");
        // A crash before 1.6 s is ignored, and so is a second crash 0.5 s after a counted one. The
        // single shake goes to the alt camera in use.
        Do("crash");
        Assert.Equal(0, PlayerCameras.shakeBaseAlt.shakeCount);
        Engine.Run(1.6f);
        Do("crash");
        Engine.Run(0.5f);
        Do("crash");
        Assert.Equal(1, PlayerCameras.shakeBaseAlt.shakeCount);
        Assert.Equal(0, PlayerCameras.shakeBaseMain.shakeCount);
    }

    [Fact]
    public void Job19_CrashAndFail_ResetAndMenuPutTimeBackAndAMissingInterstitialIsLoaded()
    {
        Tap("Play");
        // Showing the interstitial first uses it up, so the fail must find none ready and load
        // another, as the readiness check confirms.
        AdvertisementManager._instance.ShowAdmobInter();
        CrashAndFail();
        Assert.True(GoogleMobileAd.IsInterstitialReady);
        Tap("Reset");
        // Reset reloads Game and Menu goes to Menu2, and both put time scale and volume back to 1
        // after the fail set them to 0.
        Assert.Equal("Game", Engine.SceneName);
        Assert.True(Time.timeScale == 1 && AudioListener.volume == 1);
        CrashAndFail();
        Tap("Menu");
        Assert.Equal("Menu2", Engine.SceneName);
        Assert.True(Time.timeScale == 1 && AudioListener.volume == 1);
    }

    [Fact]
    public void Job20_CoinsInTheGame_PlacedAtSpawnPointsCountedAndStored()
    {
        Tap("Play");
        Engine.Run(2);
        var spawns = Find("CoinsManager").GetComponentsInChildren<Transform>();
        var coin = Find("Coin").transform;
        // The coin's x and z match a spawn point under CoinsManager, its local height is 0, and it
        // turns every frame.
        Assert.Contains(spawns, s => s.position.x == coin.position.x && s.position.z == coin.position.z);
        Assert.Equal(0, coin.localPosition.y);
        var turn = coin.rotation;
        Engine.Frame();
        Assert.NotEqual(turn, coin.rotation);
        Do("coin");
        // Picking up the coin moves it to y 5000 and counts it, and within 45 s it has been placed
        // back.
        Assert.Equal(5000, coin.position.y);
        Assert.Equal("1", Text("CoinText"));
        Engine.Run(45);
        Assert.NotEqual(5000, coin.position.y);
        Tap("Pause", "Menu");
        // The 300 first-run coins plus the one collected give 301 in PlayerPrefs and on the menu.
        Assert.Equal(301, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("301", Text("Coins"));
    }

    [Fact]
    public void Job20_CoinsInTheGame_TwoGamesAreStoredOnceEach()
    {
        Tap("Play");
        Do("coin");
        Do("coin");
        // The counter shows 0 after Reset. The final 303 is 300 + 2 + 1, so each game's coins are
        // stored exactly once.
        Tap("Pause", "Reset");
        Assert.Equal("0", Text("CoinText"));
        Do("coin");
        Tap("Pause", "Menu");
        Assert.Equal(303, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void Job21_PauseMenu_FreezesResumesResetsAndLeaves()
    {
        Tap("Play", "Pause");
        Assert.Equal(0, Time.timeScale);
        // Pause sets time scale 0 and swaps the in-game Buttons for PauseMenu, and Resume swaps
        // them back.
        Assert.True(Find("PauseMenu") != null && Find("Buttons") == null);
        Tap("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("PauseMenu") == null && Find("Buttons") != null);
        var firstCar = Car;
        Tap("Pause", "Reset");
        Assert.Equal("Game", Engine.SceneName);
        // Reset from the pause menu builds a new player car object.
        Assert.NotSame(firstCar, Car);
        Tap("Pause", "Menu");
        Assert.Equal("Menu2", Engine.SceneName);
    }

    [Fact]
    public void Job22_InGameMoreApps_ShowsWhileReadyAndShowsMoreApps()
    {
        // The menu tap logs one More Apps show and the tap from the failed menu a second. The
        // button stays because more apps remain ready.
        Tap("MoreApps", "Play");
        CrashAndFail();
        Assert.NotNull(Find("Reset"));
        Tap("MoreApps");
        Assert.Equal(2, Logged("Chartboost: shows More Apps at Home Screen"));
        Assert.NotNull(Find("MoreApps"));
    }

    [Fact]
    public void Job23_TrafficPaint_EachCarGetsAStrongRandomColourOnItsPaintSlot()
    {
        Tap("Play");
        // In TrafficCar1 (car 010), body slot 4 holds the paint, and tail gate slot 1 must carry
        // the same colour.
        var car010 = Find("TrafficCar1").transform;
        var colour = car010.GetChild(0).GetComponent<MeshRenderer>().sharedMaterials[4].GetColor("_DiffuseColor");
        float max = Math.Max(colour.r, Math.Max(colour.g, colour.b)), min = Math.Min(colour.r, Math.Min(colour.g, colour.b));
        Assert.InRange(max, 0.2f, 0.8f);
        // The brightest channel must lie between 0.2 and 0.8, and the saturation (max - min) / max
        // must be at least 0.7, with 1e-5 slack for float rounding.
        Assert.True((max - min) / max >= 0.7f - 1e-5f);
        Assert.Equal(colour, car010.FindChild("parts").FindChild("tail gate").GetComponent<MeshRenderer>().sharedMaterials[1].GetColor("_DiffuseColor"));
        Assert.NotEqual(Color.white, Find("TrafficCar2").transform.FindChild("tail gate").GetComponent<MeshRenderer>().sharedMaterials[0].GetColor("_DiffuseColor"));
        Assert.NotEqual(Color.white, Find("TrafficCar3").transform.FindChild("headlights").GetComponent<MeshRenderer>().sharedMaterials[1].GetColor("_DiffuseColor"));
        // Every material of TrafficCar5 is expected to stay white.
        var unknown = Find("TrafficCar5").transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterials;
        Assert.All(unknown, m => Assert.Equal(Color.white, m.GetColor("_DiffuseColor")));
    }

    [Fact]
    public void Job24_AntiRollBar_PushesTheWheelsEquallyAndOppositely()
    {
        Tap("Play");
        var bar = Find("TrafficCar1").GetComponent<TSAntiRollBar>();
        // The two wheels get forces of equal size and opposite sign, here 1200 and -1200.
        Assert.Equal(1200, bar.wheel1.AntiRollBarForce, 2);
        Assert.Equal(-1200, bar.wheel2.AntiRollBarForce, 2);
    }

    [Fact]
    public void Job25_LogWindow_EachOnGuiShowsTheNewLogLines()
    {
        Tap("Play");
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Debug.Log("a new line");
        Engine.Frame();
        // Console.Out is put back before the assert so that a failure does not leave later cases
        // writing into this buffer. A single frame is enough for the new line to appear with its "
        // log: " prefix.
        Console.SetOut(console);
        Assert.Equal("  log: a new line" + Environment.NewLine, output.ToString());
    }
}
