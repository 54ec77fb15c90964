// Stand-in for Unity's Time, Debug, Application, PlayerPrefs (a JSON file), Input (no keyboard or touch screen; the host's mouse, Engine.Point), Resources (files on disk) and UnityException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>Game time advanced by the host's frames; realtimeSinceStartup is the unscaled sum of the frames' delta times.</summary>
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }

        internal static void Advance(float unscaledDelta)
        {
            frameCount++;
            deltaTime = unscaledDelta * timeScale;
            time += deltaTime;
            realtimeSinceStartup += unscaledDelta;
        }

        internal static void Reset()
        {
            deltaTime = time = realtimeSinceStartup = fixedTime = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    /// <summary>Writes to the console and raises Application.logMessageReceived (on the frame thread).</summary>
    public static class Debug
    {
        public static bool isDebugBuild => Engine.IsDebugBuild;

        public static void Log(object message) => Write(LogType.Log, message);

        /// <summary>
        /// The context argument is ignored here, unlike Unity, which attaches that object to the
        /// log entry.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);

        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));

        public static void LogWarning(object message) => Write(LogType.Warning, message);

        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));

        public static void LogError(object message) => Write(LogType.Error, message);

        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));

        public static void LogException(Exception exception) =>
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.ToString());

        static void Write(LogType type, object message, string stackTrace = null)
        {
            string text = message?.ToString() ?? "Null";
            if (stackTrace == null)
            {
                // Only errors get a stack trace here; logs and warnings pass an empty one, unlike
                // Unity, which by default also passes a script stack trace for them.
                stackTrace = type == LogType.Error ? Environment.StackTrace : string.Empty;
            }

            Console.WriteLine(type == LogType.Log ? text : "[" + type + "] " + (type == LogType.Exception ? stackTrace : text));
            if (Engine.IsFrameThread)
            {
                Application.RaiseLog(text, stackTrace, type);
            }
            else
            {
                Engine.Post(() => Application.RaiseLog(text, stackTrace, type));
            }
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        internal static void ClearListeners()
        {
            logMessageReceived = null;
            SceneManagement.SceneManager.ClearListeners();
        }

        /// <summary>A desktop player: not mobile, not the editor.</summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static bool isMobilePlatform => false;

        public static bool isEditor => false;

        /// <summary>
        /// A fixed string in this stub, unlike Unity, which returns the identifier set in the
        /// player settings.
        /// </summary>
        public static string bundleIdentifier => "com.example.galnovex";

        public static string persistentDataPath => Engine.PersistentDataPath;

        /// <summary>
        /// Always reports a local network in this stub, unlike Unity, which reports the device's
        /// actual connection state, including NotReachable.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>No browser here: the URL is only logged.</summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
    }

    /// <summary>Player preferences kept in a JSON file (Engine.PlayerPrefsPath), written on every change.</summary>
    public static class PlayerPrefs
    {
        internal static string path;
        static Dictionary<string, object> values;

        internal static void Load(string file)
        {
            path = file;
            values = File.Exists(file)
                ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file)) ?? new Dictionary<string, object>()
                : new Dictionary<string, object>();
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    Load(Path.Combine(Engine.PersistentDataPath, "PlayerPrefs.json"));
                }

                return values;
            }
        }

        static void Store(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, JsonConvert.SerializeObject(values, Formatting.Indented));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
            {
                Save();
            }
        }

        public static void SetInt(string key, int value) => Store(key, value);

        /// <summary>The stored int, or defaultValue when the key is missing or holds another type.</summary>
        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out object value) && (value is long || value is int) ? Convert.ToInt32(value) : defaultValue;

        public static void SetString(string key, string value) => Store(key, value);

        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
    }

    public enum KeyCode
    {
        M,
        O,
        T
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// There is no keyboard or touch screen: no key or touch is ever pressed. The mouse is the
    /// host's (Engine.Point): GetMouseButtonDown holds in the first frame after the press.
    /// </summary>
    public static class Input
    {
        internal static Vector3 pointer;
        internal static bool pressed;
        internal static int pressFrame = -1;

        public static Vector3 mousePosition => pointer;

        public static Touch[] touches => new Touch[0];

        public static bool GetKeyDown(KeyCode key) => false;

        public static bool GetKeyUp(KeyCode key) => false;

        /// <summary>
        /// Only the left button (0) is ever down here; any other button is always false, unlike
        /// Unity, which reports the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && pressed;

        public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && pressFrame == Time.frameCount;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    /// <summary>
    /// Resources are the assets the host added (Engine.AddResource), then files under
    /// Engine.ResourcesPath: "path.txt"/"path.json"/"path.bytes" load as a TextAsset, and
    /// "path.json" as a ScriptableObject of the asked type; anything else loads as null.
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> added = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        static Object Load(string path, Type type)
        {
            if (added.TryGetValue(path, out Object asset) && type.IsInstanceOfType(asset))
            {
                return asset;
            }

            string file = new[] { ".txt", ".json", ".bytes" }.Select(ext => Path.Combine(Engine.ResourcesPath, path + ext)).FirstOrDefault(File.Exists);
            if (file == null)
            {
                return null;
            }

            string text = File.ReadAllText(file);
            if (typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(ScriptableObject))
            {
                ScriptableObject loaded = ScriptableObject.CreateInstance(type);
                JsonUtility.FromJsonOverwrite(text, loaded);
                loaded.name = Path.GetFileName(path);
                return loaded;
            }

            return type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(text) { name = Path.GetFileName(path) } : null;
        }

        /// <summary>
        /// Unloads nothing and hands back an operation that is already done, unlike Unity, which
        /// frees unreferenced assets over the following frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1f };
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
