// Stand-in for UnityEngine.Application, Time, Input and Screen: state from the settings (environment) and the frame loop.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        static LogCallback _logHandler;

        public static RuntimePlatform platform
        {
            get { return Setting("UNITY_PLATFORM", RuntimePlatform.WindowsPlayer); }
        }

        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }

        public static NetworkReachability internetReachability
        {
            get { return Setting("UNITY_NETWORK", NetworkReachability.ReachableViaLocalAreaNetwork); }
        }

        public static string persistentDataPath
        {
            get { return Folder("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "unity-persistent")); }
        }

        public static string streamingAssetsPath
        {
            get { return Folder("UNITY_STREAMING_ASSETS_PATH", Path.Combine(dataPath, "StreamingAssets")); }
        }

        /// <summary>
        /// Unity gives the game's data folder; this stub gives the working directory, with forward
        /// slashes.
        /// </summary>
        public static string dataPath
        {
            get { return Directory.GetCurrentDirectory().Replace('\\', '/'); }
        }

        /// <summary>
        /// The system temporary folder, where Unity gives a folder of the application's own.
        /// </summary>
        public static string temporaryCachePath
        {
            get { return Path.GetTempPath().TrimEnd('/', '\\'); }
        }

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only logs and sets EngineLoop.quitRequested, where Unity closes the player.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineLoop.quitRequested = true;
        }

        /// <summary>
        /// Only logs the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return LoadLevel("LoadLevelAsync", levelName);
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            return LoadLevel("LoadLevelAdditiveAsync", levelName);
        }

        /// <summary>Scenes are engine assets: one that a loaded asset bundle holds loads at once (logged) and shows
        /// nothing; any other cannot be loaded, as Unity answers.</summary>
        static AsyncOperation LoadLevel(string call, string levelName)
        {
            if (!AssetBundle.HoldsScene(levelName))
            {
                Debug.LogError("Scene '" + levelName + "' couldn't be loaded: no loaded AssetBundle holds it");
                return null;
            }
            Debug.Log("Application." + call + " " + levelName);
            return new AsyncOperation { isDone = true };
        }

        public static void RegisterLogCallback(LogCallback handler)
        {
            _logHandler = handler;
        }

        /// <summary>The handler hears the lines logged on the main thread only, as in Unity.</summary>
        internal static void RaiseLog(string condition, LogType type)
        {
            LogCallback h = _logHandler;
            if (h != null && EngineLoop.IsMainThread)
            {
                h(condition, type == LogType.Log ? "" : Environment.StackTrace, type);
            }
        }

        static T Setting<T>(string name, T fallback) where T : struct
        {
            T value;
            string s = Environment.GetEnvironmentVariable(name);
            return s != null && Enum.TryParse(s, true, out value) ? value : fallback;
        }

        static string Folder(string name, string fallback)
        {
            string s = Environment.GetEnvironmentVariable(name);
            return (string.IsNullOrEmpty(s) ? fallback : s).Replace('\\', '/').TrimEnd('/');
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        Mouse0 = 323
    }

    /// <summary>Input state: the host or a test sets keys with SetKey, as a player would press them.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, int> _downFrame = new Dictionary<KeyCode, int>();

        public static bool GetKey(KeyCode key)
        {
            return _held.Contains(key);
        }

        /// <summary>True in the first frame that runs with the key held.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            int frame;
            return _held.Contains(key) && _downFrame.TryGetValue(key, out frame) && frame == Time.frameCount;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                if (_held.Add(key))
                {
                    _downFrame[key] = Time.frameCount + 1;
                }
            }
            else
            {
                _held.Remove(key);
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 540 by 960 until SetResolution, where Unity reports the real display or window
        /// size.
        /// </summary>
        public static int width { get; private set; } = 540;
        public static int height { get; private set; } = 960;
        public static bool fullScreen { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Takes effect at once, where Unity applies a new resolution after the current frame.
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}
