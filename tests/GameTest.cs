using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each case starts a new run of the game: a fresh engine and services, the scripts' statics as a
/// new run has them, the example's scenes, scene 0 loaded and the menu reached.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Fresh();
        Engine.Run(0.1f);
    }

    /// <summary>A new run, up to scene 0's Awake.</summary>
    protected static void Fresh()
    {
        Engine.Reset();
        PopupHost.Settings = PopupHost.Published;
        MenuManager.coinCount = MenuManager.ControlType = PlayerCarMaterials.clr = 0;
        GameManager.carID = null;
        GameManager.playerCarGO = null;
        PlayerFailSystem.hitLimit = PlayerFailSystem.hitCount = PlayerFailSystem.coinCount = 0;
        AdvertisementManager._instance = null;
        PlayerCameras.shakeBaseMain = PlayerCameras.shakeBaseAlt = PlayerCameras.shakeBaseDriver = PlayerCameras.shakeBaseHood = null;
        Scenes.Register();
        Engine.Start();
    }

    /// <summary>Opens the menu again with this many coins stored.</summary>
    protected static void MenuWith(int coins)
    {
        PlayerPrefs.SetInt("Coin", coins);
        Application.LoadLevel("Menu2");
        Engine.Run(0.1f);
    }

    protected static void Do(string command, string argument = "")
    {
        Assert.Null(Program.Do(command, argument));
    }

    protected static void Tap(params string[] names)
    {
        foreach (string name in names)
        {
            Do("tap", name);
        }
    }

    /// <summary>Drives into a traffic car after the grace time, and lets the fail run its course.</summary>
    protected static void CrashAndFail()
    {
        Engine.Run(1.6f);
        Do("crash");
        Engine.Run(1.2f);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static float Alpha(string name) => Find(name).GetComponent<CanvasGroup>().alpha;
    protected static GameObject Car => GameManager.playerCarGO;
    protected static int Logged(string line) => Engine.Log.Count(l => l == line);

    protected static GameObject ShownCar()
    {
        return Engine.Objects.Single(o => o.transform.parent == null && o.activeSelf && Scenes.CarIds.Contains(o.name));
    }

    protected static string[] Paint(GameObject car, string part = "Body")
    {
        var t = part.Split('/').Aggregate(car.transform, (parent, name) => parent.FindChild(name));
        return t.GetComponent<MeshRenderer>().sharedMaterials.Select(m => m.name).ToArray();
    }
}

/// <summary>The popup host on this machine: the published settings and image, or the settings a case sets.</summary>
static class PopupHost
{
    static readonly string root = FindRoot(AppContext.BaseDirectory);
    public static readonly string Published = File.ReadAllText(root + "/games_settings/androidpopup/info.json");
    public static string Settings;

    static PopupHost()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + port);
        new Thread(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                byte[] body = path.EndsWith("info.json") ? Encoding.UTF8.GetBytes(Settings) : File.ReadAllBytes(root + path);
                context.Response.OutputStream.Write(body);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }

    static string FindRoot(string dir)
    {
        return Directory.Exists(dir + "/stubs/popup-host") ? dir + "/stubs/popup-host" : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));
    }
}
