// Stand-in for the Unity engine (UnityEngine assembly): the scene's bookkeeping behind the player
// loop: which objects exist, the script messages of MonoBehaviours (Awake, OnEnable, OnDisable,
// OnDestroy) as objects turn active, inactive or are destroyed, and the queue of destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the scene's bookkeeping. GameObject registers each non-asset object here when it is
    /// made. Refresh runs Awake once, then OnEnable or OnDisable as a script's object turns active
    /// or inactive or the script is enabled or disabled. Destroys given a delay wait in
    /// destroyQueue until ProcessDestroys finds their time reached. Script messages are found by
    /// reflection and cached per type, and an exception thrown by one is logged rather than passed
    /// on. Objects built while buildingAsset is above zero stay out of the scene until
    /// MakeSceneObject turns them into scene objects.
    /// </summary>
    internal static class Engine
    {
        /// <summary>Above zero while an asset (a prefab) is being built: its objects don't run.</summary>
        internal static int buildingAsset;
        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messageCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal static void Register(GameObject go)
        {
            if (!go.isAsset) objects.Add(go);
        }

        /// <summary>The live scene objects (not assets), in creation order.</summary>
        internal static List<GameObject> SceneObjects()
        {
            List<GameObject> list = new List<GameObject>(objects.Count);
            foreach (GameObject go in objects)
                if (!go.destroyed && !go.isAsset) list.Add(go);
            return list;
        }

        /// <summary>Turns a tree made as an asset into scene objects (after Instantiate).</summary>
        internal static void MakeSceneObject(GameObject root)
        {
            foreach (GameObject go in GameObject.Walk(root, true))
            {
                if (!go.isAsset) continue;
                go.isAsset = false;
                objects.Add(go);
            }
        }

        /// <summary>Brings the scripts of go and its descendants in line with their active state:
        /// Awake once when first active, OnEnable/OnDisable as they start or stop running.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go.destroyed || go.isAsset) return;
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) Refresh(mb, active);
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        internal static void Refresh(Component c)
        {
            if (c is MonoBehaviour mb && !c.gameObject.isAsset) Refresh(mb, c.gameObject.activeInHierarchy);
        }

        static void Refresh(MonoBehaviour mb, bool active)
        {
            if (mb.destroyed) return;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                behaviours.Add(mb);
                Call(mb, "Awake");
                if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            }
            if (active && mb.enabled && !mb.running)
            {
                mb.running = true;
                Call(mb, "OnEnable");
            }
            else if ((!active || !mb.enabled) && mb.running)
            {
                mb.running = false;
                if (!active) Coroutines.StopAll(mb);
                Call(mb, "OnDisable");
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!messageCache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                messageCache[type] = byName;
            }
            MethodInfo m;
            if (byName.TryGetValue(name, out m)) return m;
            m = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
            {
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (candidate.Name != name || candidate.IsGenericMethodDefinition) continue;
                    if (m == null || candidate.GetParameters().Length < m.GetParameters().Length) m = candidate;
                }
            }
            byName[name] = m;
            return m;
        }

        /// <summary>Calls a script message with no arguments; an exception is logged, as the engine does.
        /// A message that returns an IEnumerator (Start) runs as a coroutine.</summary>
        internal static void Call(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMethod(mb.GetType(), message);
            if (m == null || m.GetParameters().Length != 0) return;
            object result = Invoke(mb, m, Array.Empty<object>());
            if (result is IEnumerator routine && !mb.destroyed && mb.gameObject.activeInHierarchy)
                Coroutines.Start(mb, routine, null);
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        /// <summary>Carries out the destroys that are due (at the end of a frame).</summary>
        internal static void ProcessDestroys()
        {
            if (destroyQueue.Count == 0) return;
            List<Object> due = new List<Object>();
            for (int i = 0; i < destroyQueue.Count; i++)
            {
                if (destroyQueue[i].Value > Time.time) continue;
                due.Add(destroyQueue[i].Key);
                destroyQueue.RemoveAt(i);
                i--;
            }
            foreach (Object o in due) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            // Destroying a Transform here takes down its whole GameObject tree. Unity does not do
            // this: it refuses to destroy a Transform component and logs an error that asks for
            // the GameObject to be destroyed instead.
            if (obj is GameObject go) DestroyTree(go);
            else if (obj is Transform t) DestroyTree(t.gameObject);
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject root)
        {
            List<GameObject> tree = new List<GameObject>(GameObject.Walk(root, true));
            foreach (GameObject go in tree)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.running)
                    {
                        mb.running = false;
                        Call(mb, "OnDisable");
                    }
            foreach (GameObject go in tree)
                foreach (Component c in go.components.ToArray())
                    DestroyComponent(c);
            Transform p = root.transform.parentTransform;
            if (p != null) p.children.Remove(root.transform);
            foreach (GameObject go in tree)
            {
                go.destroyed = true;
                objects.Remove(go);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.running)
                {
                    mb.running = false;
                    Call(mb, "OnDisable");
                }
                Coroutines.StopAll(mb);
                Invokes.Cancel(mb, null);
                if (mb.awoken) Call(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        /// <summary>Sends a message with no arguments to every running script (OnApplicationQuit, ...).</summary>
        internal static void SendToAll(string message, object arg)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.destroyed) continue;
                MethodInfo m = FindMethod(mb.GetType(), message);
                if (m == null) continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) Invoke(mb, m, Array.Empty<object>());
                else if (ps.Length == 1) Invoke(mb, m, new[] { arg });
            }
        }
    }
}
