// A plain stand-in for the Unity engine: only the members that the game's scripts call, with the
// engine's frame order (Awake and OnEnable, FixedUpdate, Start, Update, coroutines, OnGUI, end of
// frame), plus a small host surface (Engine) through which the example and the tests register
// scenes and resources, load scene 0, run frames and deliver collisions. It is not Unity and
// draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            // Removal is immediate and sends neither OnDisable nor OnDestroy, unlike Unity, which
            // destroys at the end of the current frame and calls both.
            Engine.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            // The root is kept even when target is a child; Unity keeps only root objects and
            // warns about others.
            go.transform.root.gameObject.kept = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original works here, while Unity also clones a component together
            // with its object.
            return Engine.Instantiate((GameObject)(Object)original, position, rotation) as T;
        }

        internal Object CloneFields()
        {
            // Every field is copied shallowly, with arrays copied one level, so references into
            // the original still point at it. Unity copies only serialized fields and remaps
            // references within the hierarchy to the copy.
            var copy = (Object)MemberwiseClone();
            for (var t = GetType(); t != null; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(copy) is Array a)
                    {
                        f.SetValue(copy, a.Clone());
                    }
                }
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, asset;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (Engine.running && activeInHierarchy && !destroyed && !asset)
            {
                Engine.Activate(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>(components.OfType<T>());
            foreach (var child in transform.children.Where(c => c.gameObject.activeSelf))
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (Engine.running && wasActive != activeInHierarchy && !destroyed && !asset)
            {
                Engine.Propagate(this, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal bool awoken, live, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls neither OnEnable nor OnDisable, as Unity's enabled
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.owner == this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        // Only a coroutine started by its method's name can be stopped by that name.
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Method(this, methodName).Invoke(this, null), methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = this, routine = routine, methodName = methodName };
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal object wait;
        internal int frame;
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent { get; private set; }

        public Transform root => parent == null ? this : parent.root;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles => localRotation.eulerAngles;

        public void SetParent(Transform newParent)
        {
            var pos = position;
            var rot = rotation;
            Link(newParent);
            position = pos;
            rotation = rot;
        }

        internal void Link(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string name)
        {
            // Only a direct child's exact name matches; Unity also accepts a path such as "a/b".
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public Vector3 InverseTransformDirection(Vector3 direction)
        {
            return Quaternion.Inverse(rotation) * direction;
        }

        internal IEnumerable<Transform> Descendants()
        {
            return new[] { this }.Concat(children.ToList().SelectMany(c => c.Descendants()));
        }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString()
        {
            return $"({x:0.00}, {y:0.00}, {z:0.00})";
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360, length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            float s = (float)(Math.Sin(half) / length);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        // Z first, then X, then Y, as the engine applies Euler angles.
        public static Quaternion Euler(Vector3 euler)
        {
            return AngleAxis(euler.y, new Vector3(0, 1, 0)) * AngleAxis(euler.x, new Vector3(1, 0, 0)) * AngleAxis(euler.z, new Vector3(0, 0, 1));
        }

        public static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
                double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
                double ax = Math.Asin(Math.Clamp(-m12, -1, 1)), ay = Math.Atan2(m02, m22), az = Math.Atan2(m10, m11);
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        static float Degrees(double radians)
        {
            double d = radians * 180 / Math.PI % 360;
            return (float)(d < -0.00001 ? d + 360 : Math.Abs(d));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color white = new Color(1, 1, 1);

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return $"({r:0.000}, {g:0.000}, {b:0.000})";
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();

        public static int Range(int min, int max)
        {
            return max > min ? source.Next(min, max) : min;
        }

        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax)
        {
            float h = Pick(hueMin, hueMax), s = Pick(saturationMin, saturationMax), v = Pick(valueMin, valueMax);
            float sector = h * 6 % 6, f = sector - (int)sector;
            float p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            switch ((int)sector)
            {
                case 0: return new Color(v, t, p);
                case 1: return new Color(q, v, p);
                case 2: return new Color(p, v, t);
                case 3: return new Color(p, q, v);
                case 4: return new Color(t, p, v);
                default: return new Color(v, p, q);
            }
        }

        static float Pick(float min, float max)
        {
            return min + (float)source.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 acceleration { get; set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this run, whereas Unity keeps them on disk between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return Engine.resources.TryGetValue(path, out Object o) ? o as T : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.log.Add(message?.ToString());
        }

        public static void LogError(object message)
        {
            Engine.log.Add("Error: " + message);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            LoadLevel(Engine.scenes.FindIndex(s => s.Key == name));
        }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.scenes.Count)
            {
                Debug.LogError("Scene " + index + " is not in the build");
                return;
            }
            Engine.pendingLoad = index;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            var op = new AsyncOperation();
            Engine.loading.Add(op);
            return op;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            // The address is only logged, where Unity hands it to the system to open.
            Debug.Log("OpenURL " + url);
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        internal MeshRenderer owner;

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : Color.white;
    }

    public class MeshRenderer : Component
    {
        Material[] shared = new Material[0];

        // Reading gives this renderer its own instances of the materials it does not own yet.
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < shared.Length; i++)
                {
                    if (shared[i] != null && shared[i].owner != this)
                    {
                        shared[i] = new Material(shared[i]) { owner = this };
                    }
                }
                return (Material[])shared.Clone();
            }
            set { shared = value; }
        }

        public Material[] sharedMaterials => shared;
    }

    public class CanvasGroup : Component
    {
        float opacity = 1;

        // Kept within 0 and 1, as the engine keeps it.
        public float alpha
        {
            get { return opacity; }
            set { opacity = Math.Clamp(value, 0f, 1f); }
        }

        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Transform transform { get; }

        public Collision(Transform other)
        {
            transform = other;
        }
    }

    public class LensFlare : Behaviour
    {
        public float brightness;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Debug.Log("AudioSource plays " + clip?.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public enum TextureFormat
    {
        DXT1
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> download;

        // WWW_HOST=host:port sends the request to http://host:port with the address's path.
        public WWW(string url)
        {
            string host = Environment.GetEnvironmentVariable("WWW_HOST");
            if (!string.IsNullOrEmpty(host))
            {
                url = "http://" + host + new Uri(url).PathAndQuery;
            }
            download = Task.Run(async () =>
            {
                try
                {
                    return await http.GetByteArrayAsync(url);
                }
                catch (Exception e)
                {
                    error = e.Message;
                    return new byte[0];
                }
            });
        }

        // The host waits for the download at the coroutine step that follows the yield.
        internal bool Finish() => download.Wait(TimeSpan.FromSeconds(15));

        public string error { get; private set; }

        public string text => Encoding.UTF8.GetString(download.Result);

        public void LoadImageIntoTexture(Texture2D texture)
        {
            byte[] png = download.Result;
            if (png.Length >= 24 && Encoding.ASCII.GetString(png, 12, 4) == "IHDR")
            {
                // Only a PNG's width and height are read from its header, whereas Unity decodes
                // the pixels, JPG images too.
                texture.width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
                texture.height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
            }
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                throw new ArgumentException("JSON parse error: The document is empty.");
            }
            try
            {
                // Public properties are filled as well and private fields marked SerializeField
                // are not, the reverse of Unity's JsonUtility.
                return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message);
            }
        }
    }

    /// <summary>
    /// The host's side: scenes and resources, frames, collisions, the log and the quit flag.
    /// </summary>
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float repeat;
        }

        const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        internal static readonly List<string> log = new List<string>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static bool running, quit;
        internal static int? pendingLoad;
        internal static double time;
        internal static int frame;

        public static IReadOnlyList<string> Log => log;
        public static int Loads { get; private set; }
        public static bool QuitRequested => quit;
        public static string SceneName => scenes[Application.loadedLevel].Key;
        public static IEnumerable<GameObject> Objects => objects.ToList();

        /// <summary>A fresh engine and fresh service stand-ins, as a new run of the game has them.</summary>
        public static void Reset()
        {
            objects.Clear();
            scenes.Clear();
            resources.Clear();
            invokes.Clear();
            coroutines.Clear();
            loading.Clear();
            log.Clear();
            PlayerPrefs.values.Clear();
            running = quit = false;
            pendingLoad = null;
            time = frame = 0;
            Time.timeScale = AudioListener.volume = 1;
            Time.deltaTime = 0;
            Input.acceleration = Vector3.zero;
            Application.loadedLevel = 0;
            Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
            ChartboostSDK.Chartboost.Reset();
            GoogleMobileAd.IsInterstitialReady = false;
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.axes.Clear();
        }

        /// <summary>Adds a scene to the build; the first one added is scene 0.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Registers what Resources.Load finds under path; a GameObject becomes a prefab, outside the scene.</summary>
        public static void AddResource(string path, Object asset)
        {
            if (asset is GameObject go)
            {
                foreach (var t in go.transform.Descendants())
                {
                    objects.Remove(t.gameObject);
                    t.gameObject.asset = true;
                }
            }
            resources[path] = asset;
        }

        public static void Start()
        {
            LoadNow(0);
        }

        public static void Run(float seconds)
        {
            // Seconds turn into whole 0.02 s frames, so Run(0.5f) is 25 frames; the loop stops
            // early once Application.Quit has been called.
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !quit; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts 0.02 s of scaled time and runs FixedUpdate once, unlike Unity,
            // whose frame lengths vary and which may run FixedUpdate several times or not at all
            // in a frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate", c => true);
            }
            // A behaviour's first FixedUpdate comes before its Start here, while Unity calls Start
            // before any FixedUpdate.
            Send("Start", c => !c.started, c => c.started = true);
            Send("Update", c => c.started);
            foreach (var i in invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).ToList())
            {
                if (i.repeat > 0)
                {
                    i.due += i.repeat;
                }
                else
                {
                    invokes.Remove(i);
                }
                if (!i.owner.destroyed)
                {
                    Call(i.owner, i.method);
                }
            }
            Resume(c => c.wait is WWW w ? w.Finish() : c.wait is AsyncOperation op ? op.isDone : !(c.wait is WaitForEndOfFrame) && c.frame < frame);
            Send("OnGUI", c => true);
            Resume(c => c.wait is WaitForEndOfFrame);
            if (pendingLoad != null)
            {
                LoadNow(pendingLoad.Value);
            }
        }

        /// <summary>The object runs into other (OnCollisionEnter).</summary>
        public static void Collide(GameObject target, GameObject other)
        {
            Deliver(target, "OnCollisionEnter", new Collision(other.transform));
        }

        /// <summary>The object passes through the trigger collider other (OnTriggerEnter).</summary>
        public static void Trigger(GameObject target, Collider other)
        {
            Deliver(target, "OnTriggerEnter", other);
        }

        static void Deliver(GameObject target, string message, object argument)
        {
            // Disabled or not yet live behaviours get nothing here, whereas Unity also sends
            // collision and trigger messages to disabled behaviours.
            foreach (var c in target.components.OfType<MonoBehaviour>().Where(c => c.enabled && c.live).ToList())
            {
                Call(c, message, argument);
            }
        }

        internal static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message);
        }

        static void LoadNow(int index)
        {
            pendingLoad = null;
            Loads++;
            var doomed = objects.Where(o => !o.transform.root.gameObject.kept).ToList();
            foreach (var c in doomed.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList())
            {
                Deactivate(c);
            }
            foreach (var o in doomed)
            {
                // Unloaded objects get OnDisable above but no OnDestroy, which Unity sends on a
                // scene change.
                Remove(o);
            }
            invokes.RemoveAll(i => i.owner.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
            Application.loadedLevel = index;
            int first = objects.Count;
            running = false;
            scenes[index].Value();
            running = true;
            foreach (var c in objects.Skip(first).SelectMany(o => o.components).ToList())
            {
                if (c.gameObject.activeInHierarchy)
                {
                    Activate(c);
                }
            }
            // An async load finishes in the frame it was asked for, where Unity spreads it over
            // later frames.
            loading.ForEach(op => op.isDone = true);
            loading.Clear();
        }

        internal static void Activate(Component c)
        {
            if (!c.awoken && !c.destroyed)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !c.live && !c.destroyed && c.gameObject.activeInHierarchy)
            {
                c.live = true;
                Call(c, "OnEnable");
            }
        }

        static void Deactivate(Component c)
        {
            if (c.live)
            {
                c.live = false;
                Call(c, "OnDisable");
            }
        }

        internal static void Propagate(GameObject go, bool active)
        {
            foreach (var t in go.transform.Descendants())
            {
                foreach (var c in t.gameObject.components.ToList())
                {
                    if (active)
                    {
                        if (t.gameObject.activeInHierarchy)
                        {
                            Activate(c);
                        }
                    }
                    else
                    {
                        Deactivate(c);
                    }
                }
            }
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Copy(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (running && copy.activeSelf)
            {
                Propagate(copy, true);
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var go = new GameObject(original.name) { tag = original.tag };
            go.SetActive(original.activeSelf);
            go.transform.Link(parent);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components.Skip(1))
            {
                var clone = (Component)c.CloneFields();
                clone.awoken = clone.live = clone.started = false;
                clone.gameObject = go;
                go.components.Add(clone);
            }
            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject, go.transform);
            }
            return go;
        }

        internal static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.Link(null);
                Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void Remove(GameObject go)
        {
            foreach (var t in go.transform.Descendants())
            {
                objects.Remove(t.gameObject);
                t.gameObject.destroyed = true;
                t.gameObject.components.ForEach(c => c.destroyed = true);
            }
        }

        static void Send(string message, Func<Component, bool> due, Action<Component> before = null)
        {
            var targets = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var c in targets)
            {
                if (!c.destroyed && c.live && c.enabled && c.gameObject.activeInHierarchy && due(c))
                {
                    before?.Invoke(c);
                    Call(c, message);
                }
            }
        }

        // A component's method by name, public or not, looked up once a type.
        internal static MethodInfo Method(Component c, string message)
        {
            var key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo m))
            {
                m = messages[key] = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return m;
        }

        static void Call(Component c, string message, params object[] args)
        {
            try
            {
                Method(c, message)?.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            coroutines.RemoveAll(c => c.owner.destroyed || !c.owner.gameObject.activeInHierarchy);
            foreach (var c in coroutines.Where(ready).ToList())
            {
                if (coroutines.Contains(c))
                {
                    Step(c);
                }
            }
        }

        internal static void Step(Coroutine c)
        {
            try
            {
                if (c.routine.MoveNext())
                {
                    c.wait = c.routine.Current;
                    c.frame = frame;
                    return;
                }
            }
            catch (Exception e)
            {
                LogException(e);
            }
            coroutines.Remove(c);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in listeners.ToList())
            {
                try
                {
                    call();
                }
                catch (Exception e)
                {
                    Engine.LogException(e);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
    }
}
