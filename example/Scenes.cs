// The three scenes and the prefabs, built as the engine would load them: exactly the names, tags,
// child order and fields that the game's scripts look up. Art is a blank placeholder.
using System.Linq;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>A hold control: the finger going down and up on it, as the scene's event triggers wire them.</summary>
public class Hold : MonoBehaviour
{
    /// <summary>
    /// Program.Hold invokes down on press and up on release; each runs the listeners that
    /// HoldControl added.
    /// </summary>
    public UnityEvent down = new UnityEvent();
    public UnityEvent up = new UnityEvent();
}

public static class Scenes
{
    /// <summary>
    /// These are the 44 ids "001" to "044". Each one is a prefab path in Register, and
    /// Program.Screen uses the list to recognise a show model by its name.
    /// </summary>
    public static readonly string[] CarIds = Enumerable.Range(1, 44).Select(i => i.ToString("000")).ToArray();
    /// <summary>
    /// There is one id per traffic car, in spawn order: TrafficCar1 gets "010" and TrafficCar5 gets
    /// "099".
    /// </summary>
    public static readonly string[] TrafficIds = { "010", "013", "038", "005", "099" };
    /// <summary>
    /// A single material fills every slot of every renderer built here. Reading a renderer's
    /// materials swaps its slots for copies of its own, which keep the name "Base", so colouring
    /// one renderer does not reach the others.
    /// </summary>
    static readonly Material Base = new Material("Base");

    /// <summary>
    /// The order of AddScene sets the build index: Loading is 0 and is what Engine.Start loads,
    /// Menu2 is 1 and Game is 2.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Loading", Loading);
        Engine.AddScene("Menu2", Menu);
        Engine.AddScene("Game", Game);
        // Thirteen materials, "Mats/1" to "Mats/13", one for each palette button that Menu builds.
        for (int i = 1; i <= 13; i++)
        {
            Engine.AddResource("Mats/" + i, new Material("Mats/" + i));
        }
        foreach (string id in CarIds)
        {
            // Make puts each prefab into the scene list. AddResource takes it and all its children
            // back out and marks them as assets, so they get no Awake and no frames until
            // instantiated.
            Engine.AddResource(id, Car(id));
            Engine.AddResource("Show/" + id, ShowModel(id));
        }
    }

    static void Loading()
    {
        // Reporter's Awake keeps this object across later scene loads.
        var reporter = Make("Reporter");
        reporter.AddComponent<Reporter>();
        reporter.AddComponent<ReporterGUI>();
        var overlay = Make("LoadingOverlay");
        // The overlay starts at alpha 0, so Program.Describe hides it and its text until a script
        // raises the alpha.
        overlay.AddComponent<CanvasGroup>().alpha = 0;
        overlay.AddComponent<LoadingManager>();
        Add<Text>("LoadingText", overlay.transform).text = "Loading...";
        Make("AdvertisementManager").AddComponent<AdvertisementManager>();
    }

    static void Menu()
    {
        var managerGO = Make("MenuManager");
        var manager = managerGO.AddComponent<MenuManager>();
        managerGO.AddComponent<AudioSource>();
        manager.carList = CarIds;
        manager.freeCars = 1;
        manager.MenuToOpen = 1;
        manager.selectClip = new AudioClip { name = "select" };
        manager.wrongClip = new AudioClip { name = "wrong" };
        var fade = Make("MenuFade").AddComponent<MenuFade>();

        var menu = Make("Menu");
        // MenuFade's canvas field is set by reflection, which reaches it whether or not it is
        // public; the fade then acts on the Menu root's group.
        Set(fade, "canvas", menu.AddComponent<CanvasGroup>());
        var bar = Make("ButtonsAndInfos", menu.transform).transform;
        Button("Right", bar, manager.CycleCarsToRight);
        Button("Left", bar, manager.CycleCarsToLeft);
        // Settings both tells the manager and fades the menu out; Back, further down, does the
        // reverse with FadeIn.
        Button("Settings", bar, () => { manager.SettingsButton(); fade.FadeOut(); });
        Button("Exit", bar, manager.ExitButton);
        manager.coinInfoText = Add<Text>("Coins", bar);
        var colors = Make("Colors", bar).transform;
        Button("ColorLeft", colors, () => manager.ChangeColor("l"));
        Add<Image>("Swatch", colors);
        Button("ColorRight", colors, () => manager.ChangeColor("r"));
        manager.colorHolder = Make("Palette", bar);
        for (int i = 1; i <= 13; i++)
        {
            // Each pass takes its own copy. Otherwise the lambdas would all share the loop
            // variable and, once the loop ends, all pass 14.
            int id = i;
            // Each swatch button, Color1 to Color13, carries a Tick image as its child.
            Add<Image>("Tick" + id, Button("Color" + id, manager.colorHolder.transform, () => manager.ChangeColor(id)).transform);
        }
        var buyPanel = Make("BuyPanel", bar).transform;
        // The Buy button and the Price text share BuyPanel, which sits inside ButtonsAndInfos.
        manager.buttonGO = Button("Buy", buyPanel, manager.BuyCar).gameObject;
        manager.buttonText = Add<Text>("Price", buyPanel);

        var ads = Make("AdvertisementMainMenu").AddComponent<AdvertisementMainMenu>();
        ads.moreAppsButton = Button("MoreApps", bar, ads.ShowMoreApps).gameObject;
        ads.showVideoButton = Button("Video", bar, ads.ShowVideoMenuButton).gameObject;

        // Play sits under its own root, TouchPad, outside Menu, so the group that MenuFade drives
        // on Menu does not cover it.
        Button("Play", Make("TouchPad").transform, manager.PlayButton);
        var settings = Make("SettingsMenu").transform;
        manager.wheelImage = Add<Image>("Wheel", settings).gameObject;
        manager.sensorImage = Add<Image>("Sensor", settings).gameObject;
        manager.arrowImage = Add<Image>("Arrows", settings).gameObject;
        Button("ControlsLeft", settings, manager.ControlsLeft);
        Button("ControlsRight", settings, manager.ControlsRight);
        Button("Back", settings, () => { manager.BackToMainMenu(); fade.FadeIn(); });

        Make("LocalNotificationsManager").AddComponent<LocalNotificationsManager>();
        var popupGO = Make("Popup");
        // The popup's group keeps its default alpha of 1 and stays interactable, so Close and Open
        // can be tapped until a script changes that.
        popupGO.AddComponent<CanvasGroup>();
        var popup = popupGO.AddComponent<PopupManager>();
        var panel = Make("PopupPanel", popupGO.transform).transform;
        Button("Close", panel, popup.Close);
        Add<Image>("PopupImage", panel);
        Button("Open", panel, popup.OpenAd);
        // Program.Screen reads this object's yaw as the turntable angle.
        Make("Showroom").AddComponent<Rotate>();
    }

    static void Game()
    {
        var managerGO = Make("GameManager");
        var manager = managerGO.AddComponent<GameManager>();
        var cameras = managerGO.AddComponent<PlayerCameras>();
        var controls = managerGO.AddComponent<MobileControls>();
        // The tags are set at creation. Both cameras are roots, and TrafficSpawner, made next, is
        // a child of the main camera, so it moves with it.
        manager.mainCam = Make("MainCamera", null, "MainCamera").AddComponent<VehicleCameraController>();
        Make("TrafficSpawner", manager.mainCam.transform);
        manager.altCam = Make("AltCamera", null, "AltCamera").AddComponent<VehicleCameraController>();
        manager.startPos = Make("StartPosition").transform;
        // The start pose is position (10, 0, 20), turned 90° about y.
        manager.startPos.position = new Vector3(10, 0, 20);
        manager.startPos.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

        var canvas = Make("Canvas");
        var menu = canvas.AddComponent<InGameMenu>();
        var sets = Make("Controls", canvas.transform).transform;
        string[] setNames = { "WheelControls", "SensorControls", "ArrowControls" };
        // There are three control sets, children 0 to 2 of Controls. Each gets Gas, Brake and
        // Handbrake holds, whose down and up images go to MobileControls fields marked a, b or c:
        // gas_aDown and gas_aUp for the wheel set, or brake_cUp for the arrow set.
        for (int i = 0; i < 3; i++)
        {
            var set = Add<Image>(setNames[i], sets).transform;
            string abc = "abc".Substring(i, 1);
            Images(controls, HoldControl("Gas", set, controls.GasDown, controls.GasUp), "gas_" + abc + "Down", "gas_" + abc + "Up");
            Images(controls, HoldControl("Brake", set, controls.BrakeDown, controls.BrakeUp), "brake_" + abc + "Down", "brake_" + abc + "Up");
            Images(controls, HoldControl("Handbrake", set, controls.HandbrakeOn, controls.HandbrakeOff), "handbrake_" + abc + "On", "handbrake_" + abc + "Off");
        }
        // Left and Right exist only on the arrow set, child 2, and their CanvasGroup starts at
        // 0.3.
        Set(controls, "leftArrow", Arrow(HoldControl("Left", sets.GetChild(2), controls.LeftArrowDown, controls.LeftArrowUp)));
        Set(controls, "rightArrow", Arrow(HoldControl("Right", sets.GetChild(2), controls.RightArrowDown, controls.RightArrowUp)));
        var buttons = Make("Buttons", canvas.transform).transform;
        Button("Camera", buttons, cameras.CycleCameras);
        // Pause, Resume and the pause menu's Reset and Menu get no listeners here, so tapping them
        // does nothing.
        Add<Button>("Pause", buttons);
        var coinBox = Make("CoinBox", buttons).transform;
        Add<Image>("CoinIcon", coinBox);
        Add<Text>("CoinText", coinBox).text = "0";
        var pause = Make("PauseMenu", canvas.transform).transform;
        Add<Button>("Resume", pause);
        Add<Button>("Reset", pause);
        Add<Button>("Menu", pause);
        Add<Image>("FailedImage", canvas.transform);
        var failed = Make("FailedMenu", canvas.transform).transform;
        // These share their names with the pause menu's buttons. Program.Tap takes the first
        // active one, so the FailedMenu buttons are reached only while PauseMenu is inactive.
        Button("Reset", failed, menu.ResetButton);
        Button("Menu", failed, menu.MainMenuButton);
        var ads = Make("AdvertisementInGame").AddComponent<AdvertisementInGame>();
        ads.moreApps = Button("MoreApps", failed, ads.ShowMoreApps).gameObject;

        var coins = Make("CoinsManager").AddComponent<CoinsManager>();
        // Spawn points are placed in world space under the manager at z 50. Spawn1 at (-8, 1, 60)
        // is stored locally as (-8, 1, 10), and Spawn5 ends at (8, 1, 180), with the points 4
        // apart in x and 30 apart in z.
        coins.transform.position = new Vector3(0, 0, 50);
        for (int i = 0; i < 5; i++)
        {
            Make("Spawn" + (i + 1), coins.transform).transform.position = new Vector3(i * 4 - 8, 1, 60 + i * 30);
        }
        var pool = Make("Coins").transform;
        // Fifty coin objects, each tagged Coin and carrying a Collider, all sit at the origin
        // under Coins; Program.Coin finds them by tag.
        coins.coins_pool = Enumerable.Range(0, 50).Select(i => Add<Collider>("Coin", pool, "Coin").transform).ToArray();

        for (int i = 0; i < TrafficIds.Length; i++)
        {
            var car = Make("TrafficCar" + (i + 1), null, "Traffic AI");
            // Traffic cars stand 40 apart along z, from 100 to 260.
            car.transform.position = new Vector3(0, 0, 100 + 40 * i);
            Paintable(car.transform, true);
            var bar = car.AddComponent<TSAntiRollBar>();
            bar.wheel1 = Add<TSSimpleCar_Wheel>("WheelLeft", car.transform);
            bar.wheel2 = Add<TSSimpleCar_Wheel>("WheelRight", car.transform);
            bar.wheel1.compression = 0.3f;
            bar.wheel2.compression = 0.1f;
            car.AddComponent<TrafficCarMaterials>().carID = TrafficIds[i];
        }
    }

    /// <summary>
    /// Child order matters here: Cameras, parts, tail gate, Body, headlights, SteeringWheel,
    /// Wheels, Interior, Lights.
    /// </summary>
    static GameObject Car(string id)
    {
        var car = Make(id);
        car.AddComponent<VehicleController>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<PlayerCarLights>();
        car.AddComponent<PlayerCarMaterials>().carID = id;
        car.AddComponent<PlayerWheelMeshRot>();
        var cameras = Make("Cameras", car.transform).transform;
        Make("Driver", cameras);
        Make("Hood", cameras);
        Make("Front", cameras);
        Paintable(car.transform, false);
        Make("SteeringWheel", car.transform);
        Make("Wheels", car.transform);
        Make("Interior", car.transform);
        var lights = Make("Lights", car.transform).transform;
        // Lights holds the BrakeLights and ReverseLights groups, each with a left and a right
        // LensFlare.
        foreach (string kind in new[] { "Brake", "Reverse" })
        {
            var group = Make(kind + "Lights", lights).transform;
            Add<LensFlare>(kind + "Left", group);
            Add<LensFlare>(kind + "Right", group);
        }
        return car;
    }

    static GameObject ShowModel(string id)
    {
        var model = Make(id);
        Paintable(model.transform, true);
        return model;
    }

    /// <summary>The body (six material slots) and the separately painted parts that 010, 013 and 038 use.</summary>
    static void Paintable(Transform car, bool bodyFirst)
    {
        // bodyFirst puts Body ahead of the painted parts. Car passes false, which leaves Body at
        // index 3 and the SteeringWheel added after it at index 5.
        if (bodyFirst)
        {
            Renderer("Body", car, 6);
        }
        Renderer("tail gate", Make("parts", car).transform, 2);
        Renderer("tail gate", car, 2);
        if (!bodyFirst)
        {
            Renderer("Body", car, 6);
        }
        Renderer("headlights", car, 2);
    }

    /// <summary>
    /// SetParent keeps the world pose, and a new object starts at the origin, so it lands at the
    /// world origin whatever its parent. Without a tag it stays "Untagged".
    /// </summary>
    static GameObject Make(string name, Transform parent = null, string tag = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        if (tag != null)
        {
            go.tag = tag;
        }
        return go;
    }

    /// <summary>
    /// Each component gets an object of its own, named and parented as Make does it.
    /// </summary>
    static T Add<T>(string name, Transform parent, string tag = null) where T : Component, new()
    {
        return Make(name, parent, tag).AddComponent<T>();
    }

    static Button Button(string name, Transform parent, UnityAction click)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(click);
        return button;
    }

    static MeshRenderer Renderer(string name, Transform parent, int slots)
    {
        var renderer = Add<MeshRenderer>(name, parent);
        // The same Base instance fills every slot.
        renderer.materials = Enumerable.Repeat(Base, slots).ToArray();
        return renderer;
    }

    static Hold HoldControl(string name, Transform parent, UnityAction down, UnityAction up)
    {
        var hold = Add<Hold>(name, parent);
        hold.down.AddListener(down);
        hold.up.AddListener(up);
        return hold;
    }

    /// <summary>The pressed and released images of a hold control, which MobileControls swaps.</summary>
    static void Images(MobileControls controls, Hold hold, string downField, string upField)
    {
        // The images are children named after the hold, such as "Gas down" and "Gas up", and each
        // one's CanvasGroup goes into the named field.
        Set(controls, downField, Add<CanvasGroup>(hold.name + " down", hold.transform));
        Set(controls, upField, Add<CanvasGroup>(hold.name + " up", hold.transform));
    }

    static CanvasGroup Arrow(Hold hold)
    {
        // The group goes on the hold object itself, so Program.Describe prints it as "(Left 0.3)".
        var group = hold.gameObject.AddComponent<CanvasGroup>();
        group.alpha = 0.3f;
        return group;
    }

    /// <summary>A serialized field, as the scene file sets it.</summary>
    static void Set(object target, string field, object value)
    {
        // A field name that is not found gives null from GetField, and the call then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
