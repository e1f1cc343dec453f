// Stand-in for the Unity engine (UnityEngine assembly): SendMessage and BroadcastMessage, which find
// the named method on the scripts of a GameObject by reflection.
using System;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Delivers a named message by reflection to the MonoBehaviours of one object, its whole tree
    /// or its parent chain, each path going through Deliver and CallByName, which accept only
    /// methods taking no parameter or one whose type fits the value.
    /// </summary>
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }

    internal static class Messages
    {
        /// <summary>Calls methodName on every script of go (disabled ones too, as the engine does);
        /// nothing is sent to an inactive object.</summary>
        internal static bool Deliver(GameObject go, string methodName, object value)
        {
            if (go == null || !go.activeInHierarchy) return false;
            bool found = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                CallByName(mb, methodName, value, false, out bool f);
                found |= f;
            }
            return found;
        }

        internal static void Send(GameObject go, string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(go, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal static void Broadcast(GameObject go, string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (GameObject g in GameObject.Walk(go, false)) found |= Deliver(g, methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        internal static void Upwards(GameObject go, string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            for (Transform t = go.transform; t != null; t = t.parentTransform) found |= Deliver(t.gameObject, methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }

        /// <summary>Calls the named method of mb with no argument or with value; returns its result.</summary>
        internal static object CallByName(MonoBehaviour mb, string methodName, object value, bool wantResult, out bool found)
        {
            found = false;
            MethodInfo m = Engine.FindMethod(mb.GetType(), methodName);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args;
            if (ps.Length == 0) args = Array.Empty<object>();
            else if (ps.Length == 1)
            {
                object arg = value;
                Type pt = ps[0].ParameterType;
                if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                else if (arg != null && !pt.IsInstanceOfType(arg))
                {
                    Debug.LogError("Failed to call function " + methodName + " of class " + mb.GetType().Name + ": wrong argument type");
                    return null;
                }
                args = new[] { arg };
            }
            else return null;
            found = true;
            return Engine.Invoke(mb, m, args);
        }
    }
}
