// Stand-in for Unity's engine (UnityEngine): Time, Debug, PlayerPrefs, Application, Screen, Input, Caching,
// and EnginePaths, the host-facing place where the assets and data folders are decided.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Folders of the stand-in. Assets: $GAME_ASSETS, else an "assets" folder next to the program or
    /// above it / the working directory. Data (persistentDataPath, PlayerPrefs): $GAME_DATA, else assets/persistent.
    /// The host may set both before the first use.</summary>
    public static class EnginePaths
    {
        static string s_Assets, s_Data;

        public static string AssetsFolder
        {
            get { return s_Assets ?? (s_Assets = Path.GetFullPath(FindAssets())); }
            set { s_Assets = value == null ? null : Path.GetFullPath(value); }
        }
        public static string DataFolder
        {
            get
            {
                if (s_Data == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_DATA");
                    s_Data = Path.GetFullPath(!string.IsNullOrEmpty(env) ? env : Path.Combine(AssetsFolder, "persistent"));
                    Directory.CreateDirectory(s_Data);
                }
                return s_Data;
            }
            set { s_Data = value == null ? null : Path.GetFullPath(value); if (s_Data != null) Directory.CreateDirectory(s_Data); }
        }

        static string FindAssets()
        {
            string env = Environment.GetEnvironmentVariable("GAME_ASSETS");
            if (!string.IsNullOrEmpty(env)) return env;
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string p = Path.Combine(d.FullName, "assets");
                    if (Directory.Exists(p)) return p;
                }
            return Path.Combine(AppContext.BaseDirectory, "assets");
        }
    }

    public static class Time
    {
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        static float s_DeltaTime;
        internal static bool s_InFixedStep;
        public static float time { get; private set; }
        public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } private set { s_DeltaTime = value; } }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float smoothDeltaTime { get; private set; }
        public static float timeSinceLevelLoad { get; private set; }
        /// <summary>
        /// Returns Time.time in this stub; in Unity fixedTime is the time at which the latest fixed
        /// step began, so it can differ from time within a frame.
        /// </summary>
        public static float fixedTime { get { return time; } }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = Math.Min(dt, maximumDeltaTime) * timeScale;
            smoothDeltaTime = smoothDeltaTime == 0 ? deltaTime : smoothDeltaTime * 0.8f + deltaTime * 0.2f;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }
        internal static void LevelLoaded() { timeSinceLevelLoad = 0f; }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    /// <summary>Writes to the console (standard error), and raises Application.logMessageReceived.</summary>
    public static class Debug
    {
        /// <summary>
        /// Always true in this stub; Unity returns true only in the editor and in development
        /// builds.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }
        static readonly object s_Lock = new object();

        internal static void Write(LogType type, string message, string stackTrace)
        {
            lock (s_Lock)
            {
                string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "[Warning] " : type == LogType.Exception ? "[Exception] " : "[Error] ";
                Console.Error.WriteLine(prefix + message);
                if (type == LogType.Exception && !string.IsNullOrEmpty(stackTrace)) Console.Error.WriteLine(stackTrace);
            }
            Application.RaiseLog(message, stackTrace ?? "", type);
        }
        static string S(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Write(LogType.Log, S(message), null); }
        /// <summary>
        /// The context argument is dropped in this stub and in the other context overloads; Unity
        /// uses it to link the message to that object in the editor.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, S(message), null); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, S(message), null); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, S(message), null); }
        /// <summary>
        /// The draw calls and Break do nothing in this stub; in Unity they draw lines in the Scene
        /// view and pause the editor.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
        public static void Break() { }
    }

    /// <summary>Kept in PlayerPrefs.json in the data folder (EnginePaths.DataFolder), written on every change.</summary>
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }
        static Store s_Store;
        static readonly object s_Lock = new object();
        static string FilePath { get { return Path.Combine(EnginePaths.DataFolder, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                if (s_Store != null) return s_Store;
                try { if (File.Exists(FilePath)) s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)); }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + FilePath + ": " + e.Message); }
                return s_Store ?? (s_Store = new Store());
            }
        }
        static void Remove(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); }

        /// <summary>
        /// Each setter writes the whole file at once in this stub; Unity keeps changes in memory
        /// and writes them on Save or when the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { lock (s_Lock) { Remove(key); Data.ints[key] = value; Save(); } }
        public static void SetFloat(string key, float value) { lock (s_Lock) { Remove(key); Data.floats[key] = value; Save(); } }
        public static void SetString(string key, string value) { lock (s_Lock) { Remove(key); Data.strings[key] = value ?? ""; Save(); } }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { lock (s_Lock) { int v; return Data.ints.TryGetValue(key, out v) ? v : defaultValue; } }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { lock (s_Lock) { float v; return Data.floats.TryGetValue(key, out v) ? v : defaultValue; } }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { lock (s_Lock) { string v; return Data.strings.TryGetValue(key, out v) ? v : defaultValue; } }
        public static bool HasKey(string key) { lock (s_Lock) return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (s_Lock) { Remove(key); Save(); } }
        public static void DeleteAll() { lock (s_Lock) { s_Store = new Store(); Save(); } }
        public static void Save()
        {
            lock (s_Lock)
            {
                try
                {
                    Directory.CreateDirectory(EnginePaths.DataFolder);
                    File.WriteAllText(FilePath, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true }));
                }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot write " + FilePath + ": " + e.Message); }
            }
        }
        /// <summary>Host/test hook: forget the in-memory copy (the file is read again on next use).</summary>
        internal static void Reload() { lock (s_Lock) s_Store = null; }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        public static string dataPath { get { return EnginePaths.AssetsFolder; } }
        public static string streamingAssetsPath { get { return Path.Combine(EnginePaths.AssetsFolder, "StreamingAssets"); } }
        public static string persistentDataPath { get { return EnginePaths.DataFolder; } }
        public static string temporaryCachePath { get { return Path.Combine(EnginePaths.DataFolder, "cache"); } }
        /// <summary>
        /// Fixed in this stub; Unity reports the platform the player actually runs on, and sets
        /// isEditor, isMobilePlatform and isFocused to match the real state.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        public static bool isFocused { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static string version { get; set; } = "1.0";
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "";
        public static string identifier { get; set; } = "com.game.client";
        public static string unityVersion { get { return "5.6.0f3"; } }
        /// <summary>
        /// Fixed in this stub; Unity reports the language of the operating system.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        /// <summary>
        /// Fixed in this stub; Unity reports the device's actual network state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        /// <summary>Set by Application.Quit(); the host stops its loop when it sees it.</summary>
        public static bool QuitRequested { get; private set; }
        public static void Quit() { QuitRequested = true; }
        /// <summary>
        /// OpenURL and both CaptureScreenshot overloads do nothing in this stub; Unity opens the
        /// link with the system handler and writes a PNG screenshot.
        /// </summary>
        public static void OpenURL(string url) { }
        public static void CaptureScreenshot(string filename) { }
        public static void CaptureScreenshot(string filename, int superSize) { }

        [Obsolete] public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
        [Obsolete] public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
        [Obsolete] public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        [Obsolete] public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        [Obsolete] public static AsyncOperation LoadLevelAsync(int index) { return SceneManagement.SceneManager.LoadSceneAsync(index); }
        [Obsolete] public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
        /// <summary>
        /// Always true in this stub, and the index overload below is true for any non-negative
        /// index; Unity checks that the level is in the build and has been streamed.
        /// </summary>
        [Obsolete] public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }
        [Obsolete] public static bool CanStreamedLevelBeLoaded(int levelIndex) { return levelIndex >= 0; }

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback cb = logMessageReceived;
            if (cb != null) cb(condition, stackTrace, type);
        }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        /// <summary>
        /// Fixed at 96 in this stub; Unity reports the device's dpi, or 0 when it is unknown.
        /// </summary>
        public static float dpi { get { return 96f; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        /// <summary>
        /// Only records the values in this stub; Unity changes the actual window or display
        /// resolution.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    /// <summary>No keyboard, mouse or touch: nothing is ever pressed (the host sends clicks as messages).</summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetKey(string name) { return false; }
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetKeyUp(string name) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        public static bool anyKey { get { return false; } }
        public static bool anyKeyDown { get { return false; } }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static bool multiTouchEnabled { get; set; }
    }

    public static class Caching
    {
        public static bool ready { get { return true; } }
        /// <summary>
        /// Returns true without removing anything in this stub; Unity deletes the cached asset
        /// bundle files.
        /// </summary>
        public static bool ClearCache() { return true; }
    }
}
