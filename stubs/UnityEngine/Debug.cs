// Stand-in for the Unity engine (UnityEngine assembly): Debug writes the engine log to the console
// and hands every entry to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }

        /// <summary>
        /// The context is ignored here; Unity uses it only to link the entry to that object in the
        /// editor.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }

        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }

        public static void LogWarning(object message) { Write(LogType.Warning, message); }

        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }

        public static void LogError(object message) { Write(LogType.Error, message); }

        public static void LogError(object message, Object context) { Write(LogType.Error, message); }

        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }

        public static void LogException(Exception exception) { LogException(exception, null); }

        public static void LogException(Exception exception, Object context)
        {
            string text = exception == null ? "null" : exception.GetType().Name + ": " + exception.Message;
            Write(LogType.Exception, text, exception?.StackTrace ?? "");
        }

        /// <summary>
        /// This is always checked here; Unity marks Debug.Assert conditional on UNITY_ASSERTIONS,
        /// so release player builds drop these calls.
        /// </summary>
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }

        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }

        /// <summary>
        /// Empty here; Unity draws in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }

        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

        static void Write(LogType type, object message) { Write(type, message, null); }

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            switch (type)
            {
                case LogType.Log: Console.WriteLine(text); break;
                case LogType.Warning: Console.WriteLine("Warning: " + text); break;
                default: Console.Error.WriteLine(type + ": " + text); break;
            }
            if (type == LogType.Exception && !string.IsNullOrEmpty(stackTrace)) Console.Error.WriteLine(stackTrace);
            Application.RaiseLog(text, stackTrace, type);
        }
    }
}
