// Stand-in for the Unity engine (UnityEngine assembly): the device services: Screen, SystemInfo,
// Input (no input unless a test sets it), Handheld and Cursor. Values are plain settable state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61,
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Unity's Screen.width and height are read-only and report the real display. Here they are
        /// fixed defaults that any code can set.
        /// </summary>
        public static int width { get; set; } = 1334;
        public static int height { get; set; } = 750;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
    }

    public static class SystemInfo
    {
        static string deviceId;

        /// <summary>A stable id for this machine (kept in PlayerPrefs' folder once made).</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (deviceId == null)
                {
                    string path = System.IO.Path.Combine(Application.persistentDataPath, "device-id");
                    try
                    {
                        if (System.IO.File.Exists(path)) deviceId = System.IO.File.ReadAllText(path).Trim();
                        if (string.IsNullOrEmpty(deviceId))
                        {
                            deviceId = Guid.NewGuid().ToString("N");
                            System.IO.Directory.CreateDirectory(Application.persistentDataPath);
                            System.IO.File.WriteAllText(path, deviceId);
                        }
                    }
                    catch (System.IO.IOException)
                    {
                        deviceId = deviceId ?? Guid.NewGuid().ToString("N");
                    }
                }
                return deviceId;
            }
            // Unity gives deviceUniqueIdentifier no setter. Here it can be set, and otherwise it
            // is a random id saved to a file.
            set { deviceId = value; }
        }

        /// <summary>
        /// Unity reports the real model here and the property is read-only. The stub returns a
        /// fixed "PC" that can be set.
        /// </summary>
        public static string deviceModel { get; set; } = "PC";
        public static string deviceName { get; set; } = Environment.MachineName;
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// Only a few of Unity's key codes exist here, with Unity's numbers. Other keys have no member.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        A = 97,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
    }

    /// <summary>Input with no device: nothing is pressed unless a test sets it (the Set methods).</summary>
    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<int> buttonsHeld = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetMouseButton(int button) { return buttonsHeld.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        /// <summary>Test hooks: the state of the next frames (cleared by ClearEvents).</summary>
        public static void SetTouches(params Touch[] value) { touches.Clear(); touches.AddRange(value); }
        public static void SetMouseButton(int button, bool held, bool down, bool up)
        {
            if (held) buttonsHeld.Add(button); else buttonsHeld.Remove(button);
            if (down) buttonsDown.Add(button); else buttonsDown.Remove(button);
            if (up) buttonsUp.Add(button); else buttonsUp.Remove(button);
        }
        public static void SetKey(KeyCode key, bool held, bool down, bool up)
        {
            if (held) keysHeld.Add(key); else keysHeld.Remove(key);
            if (down) keysDown.Add(key); else keysDown.Remove(key);
            if (up) keysUp.Add(key); else keysUp.Remove(key);
        }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void ClearEvents()
        {
            touches.Clear();
            buttonsHeld.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
            keysHeld.Clear(); keysDown.Clear(); keysUp.Clear();
            axes.Clear();
        }
    }
}
