// Stand-in for the Unity engine (UnityEngine assembly): audio, particles, gizmos, immediate-mode GUI
// and the Android bridge. Devices are plain stand-ins that keep what is set on them; nothing is
// heard or drawn, and Java calls return the default of the asked type unless a native-SDK stand-in
// answers them through AndroidJavaObject.NativeCall.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
        public int channels { get; set; } = 2;
        public int frequency { get; set; } = 44100;
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing;
        float startTime;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public int priority { get; set; } = 128;
        public bool loop { get; set; }
        public bool mute { get; set; }

        /// <summary>Playing from Play until Stop, or until the clip's length has passed (unless looping).</summary>
        public bool isPlaying { get { return playing && clip != null && (loop || Time.unscaledTime - startTime < clip.length); } }

        public float time
        {
            get { return playing ? Time.unscaledTime - startTime : 0f; }
            set { startTime = Time.unscaledTime - value; }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.unscaledTime;
        }

        public void Stop() { playing = false; }

        public void Pause() { playing = false; }
    }

    public sealed class ParticleSystem : Component
    {
        bool playing;
        float startTime;
        bool startSize3D;
        MinMaxCurve startSizeX = 1f;

        /// <summary>The main settings; the struct writes through to its particle system, as the engine's does.</summary>
        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) { this.system = system; }

            public bool startSize3D { get { return system.startSize3D; } set { system.startSize3D = value; } }

            public MinMaxCurve startSizeX { get { return system.startSizeX; } set { system.startSizeX = value; } }
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) { this.constant = constant; }

            public float constant { get; set; }

            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public MainModule main { get { return new MainModule(this); } }

        public bool loop { get; set; }
        public float duration { get; set; } = 5f;
        public float startDelay { get; set; }
        public bool isPaused { get; private set; }

        /// <summary>Playing from Play until Stop, or until its duration has passed (unless looping).</summary>
        public bool isPlaying { get { return playing && (loop || Time.time - startTime < startDelay + duration); } }

        public float time { get { return playing ? Time.time - startTime : 0f; } }

        ParticleSystem[] WithChildren(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in WithChildren(withChildren))
            {
                p.playing = true;
                p.isPaused = false;
                p.startTime = Time.time;
            }
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem p in WithChildren(withChildren)) { p.playing = false; p.isPaused = false; }
        }

        public void Pause() { Pause(true); }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem p in WithChildren(withChildren)) { p.playing = false; p.isPaused = true; }
        }

        public void Clear() { }

        public void Clear(bool withChildren) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void DrawLine(Vector3 from, Vector3 to) { }

        public static void DrawSphere(Vector3 center, float radius) { }

        public static void DrawWireSphere(Vector3 center, float radius) { }

        public static void DrawCube(Vector3 center, Vector3 size) { }

        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle label { get; set; } = new GUIStyle();
    }

    public class GUIContent
    {
        public static readonly GUIContent none = new GUIContent("");

        public GUIContent() : this("") { }

        public GUIContent(string text) { this.text = text; }

        public string text { get; set; }
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();

        public static void Label(Rect position, string text) { }

        public static void Label(Rect position, string text, GUIStyle style) { }

        public static void Box(Rect position, GUIContent content) { }

        public static void Box(Rect position, string text) { }
    }

    public class UnityException : Exception
    {
        public UnityException() { }

        public UnityException(string message) : base(message) { }

        public UnityException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>A Java object of the Android bridge: no Java here. Fields set on it are kept; calls
    /// return the default of the asked type.</summary>
    public class AndroidJavaObject : IDisposable
    {
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        internal string className { get; private set; }

        /// <summary>
        /// Hook for a native-SDK stand-in: receives (Java class name, method name, arguments) of every
        /// call and returns the answer (null: the default of the asked type). Unset: all calls return defaults.
        /// </summary>
        public static Func<string, string, object[], object> NativeCall;

        ReturnType Answer<ReturnType>(string methodName, object[] args)
        {
            object r = NativeCall == null ? null : NativeCall(className, methodName, args);
            return r is ReturnType t ? t : default(ReturnType);
        }

        public void Call(string methodName, params object[] args) { Answer<object>(methodName, args); }

        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(methodName, args); }

        public void CallStatic(string methodName, params object[] args) { Answer<object>(methodName, args); }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(methodName, args); }

        public void Set<FieldType>(string fieldName, FieldType val) { fields[fieldName] = val; }

        public FieldType Get<FieldType>(string fieldName)
        {
            object v;
            return fields.TryGetValue(fieldName, out v) && v is FieldType t ? t : default(FieldType);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.UI
{
    /// <summary>The engine's UI text: keeps its string.</summary>
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; } = 14;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The engine's UI event system: no UI events here.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
    }
}
