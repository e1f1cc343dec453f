// Stand-in for the Unity engine (UnityEngine assembly): GameObject, a named node of the scene
// tree holding its components; every GameObject has a Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds a scene node's components in a list. When the object is made through the public
    /// constructors, the first entry is its Transform, which is what transform reads. An object
    /// made while Engine.buildingAsset is above zero is an asset and runs no scripts. SetActive and
    /// AddComponent hand the change to Engine.Refresh, which brings scripts in line with
    /// activeInHierarchy; that value is found by climbing the parents until one is inactive.
    /// Searches over children, over parents and through Find skip destroyed components and inactive
    /// objects unless inactive ones are asked for, and descendants are walked depth first through
    /// Walk.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        /// <summary>Part of a loaded asset (a prefab): its scripts do not run until it is instantiated.</summary>
        internal bool isAsset;
        internal bool dontDestroyOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            isAsset = Engine.buildingAsset > 0;
            Engine.Register(this);
            if (withTransform) AddComponent(typeof(Transform));
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public int layer { get; set; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentTransform)
                    if (!t.gameObject.activeSelfValue) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Engine.Refresh(this);
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform) && components.Count > 0) return transform;
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type required in new[] { r.m_Type0, r.m_Type1 })
                    if (required != null && GetComponent(required) == null) AddComponent(required);
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (!isAsset) Engine.Refresh(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) results.Add(t);
        }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (GameObject go in Walk(this, includeInactive))
            {
                Component c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }

        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            foreach (GameObject go in Walk(this, includeInactive)) list.AddRange(go.GetComponents(type));
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            GetComponentsInChildren(includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            foreach (GameObject go in Walk(this, includeInactive))
                foreach (Component c in go.components)
                    if (!c.destroyed && c is T t) results.Add(t);
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parentTransform)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            for (Transform t = transform; t != null; t = t.parentTransform)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components)
                    if (!c.destroyed && c is T x) list.Add(x);
            }
            return list.ToArray();
        }

        public Component[] GetComponentsInParent(Type type, bool includeInactive = false)
        {
            List<Component> list = new List<Component>();
            for (Transform t = transform; t != null; t = t.parentTransform)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                list.AddRange(t.gameObject.GetComponents(type));
            }
            return list.ToArray();
        }

        /// <summary>This object and its descendants, depth first; inactive branches skipped unless asked.</summary>
        internal static IEnumerable<GameObject> Walk(GameObject root, bool includeInactive)
        {
            if (!includeInactive && !root.activeInHierarchy) yield break;
            Stack<Transform> stack = new Stack<Transform>();
            stack.Push(root.transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                if (t.destroyed) continue;
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--)
                {
                    Transform child = t.children[i];
                    if (includeInactive || child.gameObject.activeSelfValue) stack.Push(child);
                }
            }
        }

        public void SendMessage(string methodName) { Messages.Send(this, methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, options); }

        public void BroadcastMessage(string methodName) { Messages.Broadcast(this, methodName, null, SendMessageOptions.RequireReceiver); }

        public void BroadcastMessage(string methodName, object parameter) { Messages.Broadcast(this, methodName, parameter, SendMessageOptions.RequireReceiver); }

        public void BroadcastMessage(string methodName, SendMessageOptions options) { Messages.Broadcast(this, methodName, null, options); }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { Messages.Broadcast(this, methodName, parameter, options); }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Messages.Upwards(this, methodName, value, options);
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options) { Messages.Upwards(this, methodName, null, options); }

        /// <summary>An active scene object by name, or by path ("a/b", "/root/child").</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') >= 0)
            {
                bool rooted = name[0] == '/';
                string path = rooted ? name.Substring(1) : name;
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in Engine.SceneObjects())
                {
                    if (go.name != first || (rooted && go.transform.parentTransform != null)) continue;
                    Transform found = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
                    if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
                }
                return null;
            }
            foreach (GameObject go in Engine.SceneObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        /// <summary>
        /// A tag that is not defined just finds nothing and gives null in this stub. Unity instead
        /// throws a UnityException for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.SceneObjects())
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
    }
}
