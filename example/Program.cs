// The start: does the engine player's part. It loads scene 0, runs the frames, passes typed taps on
// and prints the screen after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using EVP;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Printed once at startup and returned by Do for any unknown command, so a mistyped command
    /// shows the list again.
    /// </summary>
    const string Help = "commands: tap NAME, press NAME, release NAME, wait S, tilt X, crash, coin, quit";

    public static void Main()
    {
        // Scenes must be registered before Start, because Start loads build index 0, which is the
        // first scene added (Loading).
        Scenes.Register();
        Engine.Start();
        Console.Write(Screen());
        // Frames last 0.02 s each, so half a second is 25 frames. The second screen shows what
        // scene 0's scripts did in that time.
        Engine.Run(0.5f);
        Console.Write(Screen());
        Console.WriteLine(Help);
        string line;
        // The loop ends on the quit command, at end of input, or once a script has called
        // Application.Quit. A Quit raised during a command is seen only at the next check.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Text after '#' is dropped, then the line splits into at most two trimmed words: the
            // command and the rest. For example "tap Play # start" gives ["tap", "Play"], while a
            // blank or comment-only line gives none and is skipped.
            string[] words = line.Split('#')[0].Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "quit")
            {
                break;
            }
            // With piped input the console does not echo the typed line, so it is printed here to
            // keep each command beside its screen.
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            // A command with no argument gets the empty string, which the number parsing and the
            // name lookups then refuse.
            string refusal = Do(words[0], words.Length > 1 ? words[1] : "");
            if (refusal != null)
            {
                Console.WriteLine(refusal);
            }
            Console.Write(Screen());
        }
    }

    /// <summary>Runs one command; the answer is null when it was done, else why not.</summary>
    public static string Do(string command, string argument)
    {
        string refusal;
        switch (command)
        {
            // wait runs its own frames and returns at once, skipping the extra frame below; "wait
            // 1" runs 50 frames and "wait 0" runs none.
            case "wait":
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    return "wait takes seconds";
                }
                Engine.Run(seconds);
                return null;
            case "tilt":
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
                {
                    return "tilt takes the accelerometer's x";
                }
                // Only the input value changes here; scripts read it in the frame run below.
                Input.acceleration = new Vector3(x, 0, 0);
                refusal = null;
                break;
            case "tap":
                refusal = Tap(argument);
                break;
            case "press":
            case "release":
                refusal = Hold(argument, command == "press");
                break;
            case "crash":
                refusal = Crash();
                break;
            case "coin":
                refusal = Coin();
                break;
            default:
                // An unknown command runs no frame.
                return Help;
        }
        // The player goes on running frames after the input; a scene it loads gets its first frame.
        int loads = Engine.Loads;
        // This frame runs even when tap, press, release, crash or coin was refused.
        Engine.Frame();
        if (Engine.Loads != loads)
        {
            Engine.Frame();
        }
        return refusal;
    }

    public static string Tap(string name)
    {
        // Find returns the first active object with that name, in creation order. An inactive
        // button therefore counts as absent, and where two active objects share a name (Reset and
        // Menu in both PauseMenu and FailedMenu of the Game scene) the earlier one is tapped.
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null)
        {
            return "no button " + name + " on the screen";
        }
        // Every ancestor is checked, since a CanvasGroup with interactable off blocks taps on its
        // whole subtree; alpha is not looked at.
        for (var t = button.transform; t != null; t = t.parent)
        {
            if (t.GetComponent<CanvasGroup>()?.interactable == false)
            {
                return name + " can't be tapped now";
            }
        }
        // Listeners run in the order they were added; an exception in one is logged and the rest
        // still run.
        button.onClick.Invoke();
        return null;
    }

    public static string Hold(string name, bool down)
    {
        // There is no interactable check here. In the Game scene each of the three control sets
        // has its own Gas, Brake and Handbrake, so the first active set in creation order gets the
        // press.
        var hold = GameObject.Find(name)?.GetComponent<Hold>();
        if (hold == null)
        {
            return "no hold control " + name + " on the screen";
        }
        (down ? hold.down : hold.up).Invoke();
        return null;
    }

    public static string Crash()
    {
        // The first active object tagged Traffic AI is the one hit.
        var other = GameObject.FindGameObjectWithTag("Traffic AI");
        if (Engine.SceneName != "Game" || other == null)
        {
            return "no traffic to run into";
        }
        // The player car's enabled, live behaviours get OnCollisionEnter with a Collision holding
        // the traffic car's transform.
        Engine.Collide(GameManager.playerCarGO, other);
        return null;
    }

    public static string Coin()
    {
        // Coins are tried in creation order. One that is inactive, sits under an inactive parent,
        // or stands at a world y of 1000 or more is passed over.
        var coin = Engine.Objects.FirstOrDefault(o => o.tag == "Coin" && o.activeInHierarchy && o.transform.position.y < 1000);
        if (Engine.SceneName != "Game" || coin == null)
        {
            return "no coin to drive through";
        }
        // The car's behaviours get OnTriggerEnter with the coin's Collider as the argument.
        Engine.Trigger(GameManager.playerCarGO, coin.GetComponent<Collider>());
        return null;
    }

    public static string Screen()
    {
        // The heading names the loaded scene. After it comes one line for each active root object
        // that has something to show, in creation order.
        var screen = new StringBuilder("== " + Engine.SceneName + " ==\n");
        foreach (var root in Engine.Objects.Where(o => o.transform.parent == null && o.activeSelf))
        {
            var items = new List<string>();
            Describe(root.transform, items);
            if (items.Count > 0)
            {
                var group = root.GetComponent<CanvasGroup>();
                // An alpha under 0.995 is shown to one decimal; at 0.995 or above the group counts
                // as opaque and nothing is added.
                string alpha = group != null && group.alpha < 0.995f ? " (alpha " + group.alpha.ToString("0.0", CultureInfo.InvariantCulture) + ")" : "";
                screen.Append("  " + root.name + alpha + ": " + string.Join(" ", items) + "\n");
            }
        }
        if (Engine.SceneName == "Game")
        {
            var car = GameManager.playerCarGO;
            // This part expects the Game scene's GameManager with PlayerCameras and the player
            // car; none of these lookups is checked for null.
            var manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
            var cameras = manager.GetComponent<PlayerCameras>();
            var views = new[] { ("main", cameras.mainCam), ("alt", cameras.altCam), ("driver", cameras.driverCam), ("hood", cameras.hoodCam), ("front", cameras.frontCam) };
            // Chase distance and height come from the alt camera's controller while the alt view
            // object is active, and from the main controller otherwise.
            var chase = (cameras.altCam.activeSelf ? manager.altCam : manager.mainCam).smoothFollowSettings;
            var lights = car.GetComponent<PlayerCarLights>();
            // Child 5 is SteeringWheel in the prefab that Scenes.Car builds, after Cameras, parts,
            // tail gate, Body and headlights, and instantiated copies keep that order. Its z angle
            // is folded into -180..180 below, so 350 prints as -10.
            Vector3 wheel = car.transform.GetChild(5).localRotation.eulerAngles;
            screen.Append("  car " + car.name + ": " + Paint(car, m => m.name) + "\n");
            screen.Append(string.Format(CultureInfo.InvariantCulture,
                "  speed {0:0.0} m/s, camera {1}, chase distance {2:0.00} height {3:0.00}, steering {4:0}° (wheel yaw {9:0}°), brake lights {5}, reverse lights {6}, time scale {7}, volume {8}\n",
                car.GetComponent<VehicleController>().speed, string.Join(",", views.Where(v => v.Item2.activeSelf).Select(v => v.Item1)),
                chase.distance, chase.height, wheel.z > 180 ? wheel.z - 360 : wheel.z,
                lights.brakeLights.Any(l => l.enabled) ? "on" : "off", lights.reverseLights.Any(l => l.enabled) ? "on" : "off", Time.timeScale, AudioListener.volume, wheel.y));
            // Every traffic car is listed, whether it is active or not.
            foreach (var traffic in Engine.Objects.Where(o => o.tag == "Traffic AI"))
            {
                // A material whose _DiffuseColor was never set reads as white, so its name is
                // shown; a colour that was set is printed as numbers instead.
                screen.Append("  traffic " + traffic.GetComponent<TrafficCarMaterials>().carID + ": "
                    + Paint(traffic, m => m.GetColor("_DiffuseColor").Equals(Color.white) ? m.name : m.GetColor("_DiffuseColor").ToString()) + "\n");
            }
        }
        // The show model is recognised by its name being a car id such as "001"; an instantiated
        // copy keeps the prefab's name.
        var model = Engine.Objects.FirstOrDefault(o => o.transform.parent == null && o.activeSelf && Scenes.CarIds.Contains(o.name));
        if (Engine.SceneName == "Menu2" && model != null)
        {
            screen.Append("  car " + model.name + ": " + Paint(model, m => m.name) + "\n");
            // The turntable reading is Showroom's world yaw, in whole degrees.
            screen.Append("  turntable " + GameObject.Find("Showroom").transform.eulerAngles.y.ToString("0", CultureInfo.InvariantCulture) + "°, volume "
                + AudioListener.volume.ToString(CultureInfo.InvariantCulture) + "\n");
        }
        return screen.ToString();
    }

    /// <summary>An active UI object as the screen shows it, then its children; a CanvasGroup at alpha 0 hides them all.</summary>
    static void Describe(Transform t, List<string> items)
    {
        var go = t.gameObject;
        var group = go.GetComponent<CanvasGroup>();
        // Alpha under 0.005 counts as invisible, and returning here skips the whole subtree,
        // children included.
        if (!go.activeSelf || group != null && group.alpha < 0.005f)
        {
            return;
        }
        string alpha = group != null && group.alpha < 0.995f ? " " + group.alpha.ToString("0.0", CultureInfo.InvariantCulture) : "";
        var image = go.GetComponent<Image>();
        // Only the first matching kind is shown: a hold control in parentheses with its group
        // alpha, a button in brackets, a text with its words in quotes, and an image with its
        // colour (unless white) and its sprite's pixel size.
        if (go.GetComponent<Hold>() != null)
        {
            items.Add("(" + go.name + alpha + ")");
        }
        else if (go.GetComponent<Button>() != null)
        {
            items.Add("[" + go.name + "]");
        }
        else if (go.GetComponent<Text>() != null)
        {
            items.Add(go.name + " \"" + go.GetComponent<Text>().text + "\"");
        }
        else if (image != null)
        {
            items.Add(go.name + (image.color.Equals(Color.white) ? "" : " " + image.color)
                + (image.sprite == null ? "" : " " + image.sprite.texture.width + "x" + image.sprite.texture.height));
        }
        else if (group != null && t.parent != null)
        {
            items.Add(go.name);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Describe(t.GetChild(i), items);
        }
    }

    /// <summary>The materials of the body and of the separately painted parts that carry paint.</summary>
    static string Paint(GameObject car, Func<Material, string> paint)
    {
        // Every object passed needs Body, parts/tail gate, tail gate and headlights, as
        // Scenes.Paintable builds them; a missing one is not checked for.
        var parts = new[] { ("", car.transform.FindChild("Body")), ("parts/tail gate", car.transform.FindChild("parts").FindChild("tail gate")),
            ("tail gate", car.transform.FindChild("tail gate")), ("headlights", car.transform.FindChild("headlights")) };
        return string.Join(" | ", parts
            .Select(p => (p.Item1, p.Item2.GetComponent<MeshRenderer>().sharedMaterials.Select(paint).ToArray()))
            .Where(p => p.Item1 == "" || p.Item2.Any(m => m != "Base"))
            .Select(p => (p.Item1 == "" ? "" : p.Item1 + ": ") + string.Join(" ", p.Item2)));
    }
}
