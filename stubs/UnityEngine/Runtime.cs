// Stand-in for the Unity engine: Time, Input, Debug, Application, PlayerPrefs (kept in a file), Resources,
// scenes, attributes and device facts. The host (example/Play or a test) drives them through Engine and Input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0 }

    public static class Input
    {
        static readonly bool[] buttons = new bool[3], downs = new bool[3];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keyDowns = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; private set; }

        // host side: what the player does this frame
        public static void setMousePosition(Vector3 p) { mousePosition = p; }
        public static void setMouseButton(int button, bool down)
        {
            if (buttons[button] == down) return;
            buttons[button] = down;
            if (down) downs[button] = true;
        }
        public static void setKey(KeyCode key, bool down)
        {
            if (down && keys.Add(key)) keyDowns.Add(key);
            if (!down) keys.Remove(key);
        }
        internal static void endFrame()
        {
            Array.Clear(downs, 0, 3);
            keyDowns.Clear();
        }

        public static bool GetMouseButtonDown(int b) => downs[b];
        public static bool GetKey(KeyCode k) => keys.Contains(k);
        public static bool GetKeyDown(KeyCode k) => keyDowns.Contains(k);
    }

    public interface ILogger { bool logEnabled { get; set; } }
    class Logger : ILogger { public bool logEnabled { get; set; } = true; }

    public static class Debug
    {
        public static ILogger logger { get; } = new Logger();
        /// <summary>Every line printed, for a host or test to read back.</summary>
        public static event Action<string> printed;
        static void write(string kind, object message)
        {
            if (!logger.logEnabled) return;
            string line = kind + (message == null ? "Null" : message.ToString());
            Console.WriteLine(line);
            printed?.Invoke(line);
        }
        public static void Log(object message) => write("", message);
        public static void LogError(object message) => write("[error] ", message);
    }

    public enum RuntimePlatform { WindowsEditor = 7, Android = 11, IPhonePlayer = 8, WindowsPlayer = 2, OSXEditor = 0 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>The game's platform is Android; only a test's own call changes it.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate = -1;
        public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Assets");
        /// <summary>UNITY_PERSISTENT_DATA_PATH sets the folder; else a folder under the user's temp.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "zhuzhuxia-persistent");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>
        /// Unlike Unity, where Quit ends the player, the process keeps running here: each behaviour
        /// gets OnApplicationQuit, root objects are destroyed and Engine.quit is set for the host
        /// to read.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("[application] Quit");
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) Engine.call(b, "OnApplicationQuit");
            foreach (var t in Object.FindObjectsOfType<Transform>()) if (t.parent == null) Object.DestroyImmediate(t.gameObject);
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, string> all
        {
            get
            {
                if (values == null)
                    values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                return values;
            }
        }
        static bool dirty;
        static void set(string key, string v) { all[key] = v; dirty = true; }
        public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(all)); dirty = false; }
        /// <summary>Written at the end of a frame when changed, as the player does now and then.</summary>
        internal static void flush() { if (dirty) Save(); }
        /// <summary>Reads the file again (for a host or test that changed the folder).</summary>
        public static void reload() { values = null; dirty = false; }
        public static void DeleteAll() { all.Clear(); Save(); }
        public static void SetString(string key, string v) => set(key, v);
        public static void SetInt(string key, int v) => set(key, v.ToString());
        public static string GetString(string key, string def = "") => all.TryGetValue(key, out string v) ? v : def;
        public static int GetInt(string key, int def = 0) => all.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : def;
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Unlike Unity, this only runs the parameterless constructor; no Awake or OnEnable is
        /// called.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public TextAsset(string text) { this.text = text; }
    }

    public class Sprite : Object { }

    public static class Resources
    {
        /// <summary>src/Assets/Resources, copied beside the program.</summary>
        public static string root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        /// <summary>
        /// Unlike Unity, which gives null for a missing asset and the same object on repeated
        /// loads, here a missing Sprite or AudioClip still gives a blank object named after the
        /// path, and each load from a file builds a new object.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            Object registered = Engine.resource(path);
            if (registered != null && type.IsInstanceOfType(registered)) return registered;
            string file = Directory.Exists(Path.GetDirectoryName(Path.Combine(root, path)))
                ? Directory.GetFiles(Path.GetDirectoryName(Path.Combine(root, path)), Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".meta") && !f.EndsWith(".cs"))
                : null;
            if (file != null)
            {
                string text = File.ReadAllText(file);
                if (typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(ScriptableObject))
                {
                    var so = (Object)JsonSerializer.Deserialize(text, type, new JsonSerializerOptions { IncludeFields = true });
                    so.name = Path.GetFileName(path);
                    return so;
                }
                if (type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(text) { name = Path.GetFileName(path) };
            }
            if (type == typeof(Sprite) || type == typeof(AudioClip))
            {
                var blank = (Object)Activator.CreateInstance(type);
                blank.name = Path.GetFileName(path);
                return blank;
            }
            return null;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "device-" + Environment.MachineName.ToLowerInvariant();
        public static string deviceModel => "dotnet " + Environment.Version;
    }

    public static class QualitySettings
    {
        static int level;
        /// <summary>
        /// Only stores the index, while Unity also applies that level's settings.
        /// </summary>
        public static void SetQualityLevel(int index) { level = index; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable fields here, while in Unity these are read-only and report the actual
        /// screen size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t, Type t1) { m_Type0 = t; m_Type1 = t1; }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    /// <summary>
    /// A class here, while Unity's Scene is a struct, so == compares references and two Scene
    /// objects with the same name are not equal.
    /// </summary>
    public class Scene
    {
        public string name { get; }
        public bool isLoaded { get; internal set; }
        public Scene(string name) { this.name = name; }
        internal static Scene active = new Scene("") { isLoaded = true };
        internal static readonly Scene dontDestroy = new Scene("DontDestroyOnLoad") { isLoaded = true };
        public override string ToString() => name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) => LoadScene(name, LoadSceneMode.Single);
        public static void LoadScene(string name, LoadSceneMode mode) => Engine.requestLoad(name, mode);
        public static AsyncOperation LoadSceneAsync(string name) => Engine.requestLoadAsync(name, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode) => Engine.requestLoadAsync(name, mode);
        public static Scene GetActiveScene() => Scene.active;
        public static int sceneCount => Engine.loadedScenes.Count;
        public static Scene GetSceneAt(int i) => Engine.loadedScenes[i];
    }
}
