// Stand-in for the Unity engine (UnityEngine assembly): Application, the running player: its
// folders on this machine, platform, version, network reachability and log callback.
// The folders can be set (by the start program or a test) or come from the environment:
// UNITY_DATA_PATH (default the Assets folder of the nearest folder above the working directory
// that has one, else ./Assets), UNITY_STREAMING_ASSETS_PATH (default dataPath/StreamingAssets),
// UNITY_PERSISTENT_DATA_PATH (default the user's local application data folder/Game).
// The platform too: UNITY_PLATFORM, a RuntimePlatform name (e.g. Android; default LinuxPlayer).
using System;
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
        LinuxPlayer = 13,
        LinuxEditor = 16,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string dataFolder, streamingFolder, persistentFolder;
        static RuntimePlatform? platformSet;

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback main = logMessageReceived;
            if (main == null) return;
            main(condition, stackTrace ?? Environment.StackTrace, type);
        }

        public static RuntimePlatform platform
        {
            get
            {
                RuntimePlatform fromEnv;
                return platformSet ?? (Enum.TryParse(FromEnv("UNITY_PLATFORM", null), out fromEnv) ? fromEnv : RuntimePlatform.LinuxPlayer);
            }
            set { platformSet = value; }
        }

        public static bool isPlaying { get { return true; } }

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static int targetFrameRate { get; set; } = -1;

        public static string version { get; set; } = "1.0.0";

        public static string identifier { get; set; } = "com.game.client";

        public static string productName { get; set; } = "Game";

        /// <summary>The game's data folder (the Assets folder in the editor).</summary>
        public static string dataPath
        {
            get { return dataFolder ?? FromEnv("UNITY_DATA_PATH", FindAssets()); }
            set { dataFolder = value; }
        }

        public static string streamingAssetsPath
        {
            get { return streamingFolder ?? FromEnv("UNITY_STREAMING_ASSETS_PATH", Path.Combine(dataPath, "StreamingAssets")); }
            set { streamingFolder = value; }
        }

        /// <summary>The folder the game may write to (PlayerPrefs are kept here too).</summary>
        public static string persistentDataPath
        {
            get
            {
                return persistentFolder ?? FromEnv("UNITY_PERSISTENT_DATA_PATH",
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), productName));
            }
            set { persistentFolder = value; }
        }

        /// <summary>The Assets folder of the nearest folder above the working directory (or the
        /// program's) that has one; else ./Assets.</summary>
        static string FindAssets()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return Path.Combine(d.FullName, "Assets");
            return Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        }

        static string FromEnv(string name, string fallback)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? fallback : v;
        }

        /// <summary>The last URL the game asked to open (no browser is started).</summary>
        public static string lastOpenedURL { get; private set; }

        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Debug.Log("OpenURL: " + url);
        }

        /// <summary>Set once the game asked to quit; the start program stops its loop on it.</summary>
        public static bool quitRequested { get; private set; }

        /// <summary>The engine writes the preferences to disk as it quits.</summary>
        public static void Quit()
        {
            if (quitRequested) return;
            quitRequested = true;
            Engine.SendToAll("OnApplicationQuit", null);
            PlayerPrefs.Save();
        }
    }
}
