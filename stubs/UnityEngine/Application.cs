// Engine stand-in: application, scenes, time, input fed by the host, PlayerPrefs kept in a file under
// persistentDataPath (set by the PERSISTENT_DATA_PATH environment variable), Resources (assets the host
// registers, text files beside the build, blank art), logging and the yield instructions.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public sealed class Application
    {
        public const string DataPathVariable = "PERSISTENT_DATA_PATH";

        public static void LoadLevel(string name) { Engine.QueueLoad(name, false); }
        public static void LoadLevel(int index) { Engine.QueueLoad(EngineHost.Scenes[index], false); }
        public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.QueueLoad(levelName, false); }
        public static AsyncOperation LoadLevelAsync(int index) { return Engine.QueueLoad(EngineHost.Scenes[index], false); }
        public static void LoadLevelAdditive(string name) { Engine.QueueLoad(name, true); }
        public static bool isLoadingLevel { get { return Engine.Loading; } }
        public static string loadedLevelName { get { return Engine.loadedLevel; } }
        public static int targetFrameRate { get; set; }

        public static void Quit()
        {
            // Unlike Unity's, which closes the player, this quits nothing: the first call sends
            // OnApplicationQuit to every object and sets the flag, and later calls return here.
            if (Engine.quitRequested)
                return;
            Engine.SendToAll("OnApplicationQuit");
            Engine.quitRequested = true;
        }

        /// <summary>
        /// Only logged; Unity opens the address in the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        public static string persistentDataPath
        {
            get
            {
                // Unity picks a folder per platform; here the environment variable wins, else a
                // hill-racing folder under local application data, which is made if absent.
                string path = Environment.GetEnvironmentVariable(DataPathVariable);
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "hill-racing");
                path = Path.GetFullPath(path);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Data"); } }

        /// <summary>Writes a blank PNG of the screen's size under persistentDataPath; nothing is rendered.</summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int scale = Math.Max(1, superSize), w = Screen.width * scale, h = Screen.height * scale;
            byte[] raw = new byte[(w * 3 + 1) * h];
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
                z.Write(raw, 0, raw.Length);
            using (FileStream png = File.Create(Path.Combine(persistentDataPath, filename)))
            {
                png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                byte[] header = new byte[13];
                BigEndian(header, 0, w);
                BigEndian(header, 4, h);
                header[8] = 8;
                header[9] = 2;
                Chunk(png, "IHDR", header);
                Chunk(png, "IDAT", pixels.ToArray());
                Chunk(png, "IEND", new byte[0]);
            }
        }

        static void BigEndian(byte[] b, int at, int value)
        {
            b[at] = (byte)(value >> 24); b[at + 1] = (byte)(value >> 16); b[at + 2] = (byte)(value >> 8); b[at + 3] = (byte)value;
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            BigEndian(head, 0, data.Length);
            for (int i = 0; i < 4; i++)
                head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in head.Skip(4).Concat(data))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            byte[] tail = new byte[4];
            BigEndian(tail, 0, (int)~crc);
            s.Write(tail, 0, 4);
        }
    }

    public sealed class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, string> strings = new Dictionary<string, string>();
            public Dictionary<string, int> ints = new Dictionary<string, int>();
        }

        static Store store;
        static string storePath;

        static Store Current
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (store == null || storePath != path)
                {
                    storePath = path;
                    store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) : new Store();
                }
                return store;
            }
        }

        internal static void Reset() { store = null; }

        public static string GetString(string key) { return GetString(key, string.Empty); }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Current.strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Current.strings[key] = value;
            // Each set writes the whole file at once, where Unity keeps changes in memory until
            // Save or quit.
            Save();
        }

        public static int GetInt(string key)
        {
            int value;
            return Current.ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Current.ints[key] = value;
            Save();
        }

        public static void Save() { File.WriteAllText(storePath ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonConvert.SerializeObject(Current)); }
    }

    public sealed class Resources
    {
        static readonly Dictionary<string, Func<Object>> builders = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static void Register(string path, Func<Object> build)
        {
            builders[path] = build;
            loaded.Remove(path);
        }

        internal static void Reset()
        {
            builders.Clear();
            loaded.Clear();
        }

        static Object Registered(string path)
        {
            Object asset;
            Func<Object> build;
            if (!loaded.TryGetValue(path, out asset) && builders.TryGetValue(path, out build))
            {
                asset = EngineHost.BuildAsset(build);
                asset.name = path.Substring(path.LastIndexOf('/') + 1);
                loaded[path] = asset;
            }
            return asset;
        }

        static TextAsset Text(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
            if (!Directory.Exists(folder))
                return null;
            string file = Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
            return file == null ? null : new TextAsset { text = File.ReadAllText(file), name = Path.GetFileName(path) };
        }

        public static Object Load(string path) { return Registered(path) ?? Text(path); }

        public static T Load<T>(string path) where T : Object
        {
            Object asset = Load(path);
            if (asset is T)
                return (T)asset;
            // Missing assets of these types give null, as in Unity; any other type gives a new
            // blank object named after the path's last part, where Unity gives null.
            if (typeof(T) == typeof(GameObject) || typeof(Component).IsAssignableFrom(typeof(T)) || typeof(T) == typeof(TextAsset))
                return null;
            T placeholder = (T)Activator.CreateInstance(typeof(T), true);
            placeholder.name = path.Substring(path.LastIndexOf('/') + 1);
            return placeholder;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> list = new List<T>();
            foreach (string key in builders.Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray())
                if (key.StartsWith(path.TrimEnd('/') + "/", StringComparison.Ordinal) && Registered(key) is T)
                    list.Add((T)Registered(key));
            return list.ToArray();
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Engine.Find(typeof(T), true).Cast<T>().ToArray();
        }

        /// <summary>
        /// Frees nothing and is finished at once, unlike Unity's, which unloads unused assets and
        /// completes later.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
    }

    public sealed class Debug
    {
        public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public sealed class Time
    {
        const float frame = 1f / EngineHost.FramesPerSecond;
        static float scale = 1f;

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Scaled by timeScale and read-only here; in Unity it is a settable step that timeScale
        /// leaves unchanged.
        /// </summary>
        public static float fixedDeltaTime { get { return frame * scale; } }
        public static float time { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }

        internal static void Advance()
        {
            // Every frame advances by exactly one 1/FramesPerSecond step, whatever real time
            // passed, where Unity measures the real frame time.
            unscaledDeltaTime = frame;
            deltaTime = frame * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            scale = 1f;
            time = deltaTime = unscaledDeltaTime = 0f;
        }
    }

    public enum KeyCode { None = 0, Escape = 27, P = 112 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        internal Vector2 at;
        internal TouchPhase state;

        public Vector2 position { get { return at; } }
        public TouchPhase phase { get { return state; } }
    }

    public sealed class Input
    {
        sealed class Held { public GameObject target; public int age = -1; public bool ended, shownEnded; }

        static readonly List<KeyCode> queuedKeys = new List<KeyCode>();
        static readonly List<KeyCode> keysDown = new List<KeyCode>(), keysUp = new List<KeyCode>();
        static readonly List<KeyValuePair<GameObject, bool>> queuedMouse = new List<KeyValuePair<GameObject, bool>>();
        static readonly List<Held> held = new List<Held>();
        static bool mouseDown, mouseUp;
        static GameObject pressed;

        public static Vector3 mousePosition { get; private set; }

        internal static void Reset()
        {
            queuedKeys.Clear(); keysDown.Clear(); keysUp.Clear(); queuedMouse.Clear(); held.Clear();
            mouseDown = mouseUp = false;
            pressed = null;
        }

        static Vector3 ScreenPointOf(GameObject go)
        {
            Camera camera = null;
            for (Transform t = go.transform; t != null && camera == null; t = t.parent)
                camera = t.GetComponent<Camera>();
            camera = camera ?? Camera.main;
            Collider2D c = go.GetComponent<Collider2D>();
            Vector3 world = c != null ? c.bounds.center : go.transform.position;
            return camera == null ? world : camera.WorldToScreenPoint(world);
        }

        static bool Clickable(GameObject go)
        {
            Collider2D c = go == null ? null : go.GetComponent<Collider2D>();
            return c != null && c.enabled && go.activeInHierarchy;
        }

        internal static bool QueueTap(GameObject go)
        {
            if (!Clickable(go))
                return false;
            queuedMouse.Add(new KeyValuePair<GameObject, bool>(go, true));
            queuedMouse.Add(new KeyValuePair<GameObject, bool>(go, false));
            return true;
        }

        internal static bool QueueHold(GameObject go)
        {
            if (!Clickable(go))
                return false;
            held.Add(new Held { target = go });
            queuedMouse.Add(new KeyValuePair<GameObject, bool>(go, true));
            return true;
        }

        internal static bool QueueRelease(GameObject go)
        {
            Held h = held.FirstOrDefault(x => x.target == go && !x.ended);
            if (h == null)
                return false;
            h.ended = true;
            queuedMouse.Add(new KeyValuePair<GameObject, bool>(go, false));
            return true;
        }

        internal static void QueueKey(KeyCode key) { queuedKeys.Add(key); }

        internal static void BeginFrame()
        {
            keysUp.Clear();
            // A queued key is down for exactly one frame and up on the next, so every press is
            // released a frame later, with no length of hold.
            keysUp.AddRange(keysDown);
            keysDown.Clear();
            keysDown.AddRange(queuedKeys);
            queuedKeys.Clear();
            held.RemoveAll(h => h.shownEnded);
            foreach (Held h in held)
            {
                h.age++;
                h.shownEnded = h.ended;
            }
        }

        /// <summary>Sends this frame's queued mouse press or release to its object.</summary>
        internal static void DeliverMouse()
        {
            mouseDown = mouseUp = false;
            if (queuedMouse.Count == 0)
                return;
            // Only one queued press or release is delivered per frame, so a tap's down and up come
            // on two frames.
            KeyValuePair<GameObject, bool> next = queuedMouse[0];
            queuedMouse.RemoveAt(0);
            GameObject go = next.Key;
            if (go.destroyed)
                return;
            mousePosition = ScreenPointOf(go);
            if (next.Value)
            {
                mouseDown = true;
                pressed = go;
                Engine.SendToObject(go, "OnMouseDown");
            }
            else
            {
                mouseUp = true;
                Engine.SendToObject(go, "OnMouseUp");
                if (pressed == go && Clickable(go))
                    Engine.SendToObject(go, "OnMouseUpAsButton");
                pressed = null;
            }
        }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static bool GetKeyDown(string name)
        {
            return keysDown.Any(k => string.Equals(k.ToString(), name, StringComparison.OrdinalIgnoreCase));
        }

        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        public static Touch[] touches
        {
            get
            {
                // Only holds make touches; a tap comes only as mouse events, where Unity on a
                // touch device also reports it as a touch.
                return held.Where(h => h.age >= 0).Select(h => new Touch
                {
                    at = h.target.destroyed ? Vector2.zero : (Vector2)ScreenPointOf(h.target),
                    state = h.ended ? TouchPhase.Ended : h.age == 0 ? TouchPhase.Began : TouchPhase.Stationary
                }).ToArray();
            }
        }

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Engine.Routine routine;
        internal Coroutine(Engine.Routine routine) { this.routine = routine; }
    }

    public sealed class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone { get { return done; } }
    }

    public sealed class AssetBundle : Object
    {
        /// <summary>
        /// A bundle here holds nothing: Load gives null and Contains false for any name, where
        /// Unity returns the bundle's assets.
        /// </summary>
        public Object Load(string name, Type type) { return null; }
        public bool Contains(string name) { return false; }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    /// <summary>Reads local files only (the scripts load an asset bundle beside the build); there is no network.</summary>
    public sealed class WWW : IDisposable
    {
        readonly string failure;
        readonly AssetBundle bundle;

        public WWW(string url)
        {
            string file = url.StartsWith("file://", StringComparison.Ordinal) ? url.Substring(7) : null;
            if (file != null && File.Exists(file))
                bundle = new AssetBundle { name = Path.GetFileName(file) };
            else
                failure = "Couldn't open " + url;
        }

        public string error { get { return failure; } }
        public AssetBundle assetBundle { get { return bundle; } }
        public void Dispose() { }
    }
}
