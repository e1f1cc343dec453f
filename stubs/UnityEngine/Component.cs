// Stand-in for the Unity engine (UnityEngine assembly): Component, Behaviour and MonoBehaviour,
// the parts of a GameObject. MonoBehaviour's messages (Awake, Start, Update, ...) are found by
// reflection and called by the player loop (see PlayerLoop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        internal override string GetName() { return gameObject != null ? gameObject.name : base.GetName(); }

        internal override void SetName(string value)
        {
            if (gameObject != null) gameObject.name = value; else base.SetName(value);
        }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public Component GetComponent(string type) { return gameObject.GetComponent(type); }

        public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }

        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        public void GetComponents<T>(List<T> results) { gameObject.GetComponents(results); }

        public Component GetComponentInChildren(Type t) { return gameObject.GetComponentInChildren(t); }

        public Component GetComponentInChildren(Type t, bool includeInactive) { return gameObject.GetComponentInChildren(t, includeInactive); }

        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }

        public Component[] GetComponentsInChildren(Type t) { return gameObject.GetComponentsInChildren(t); }

        public Component[] GetComponentsInChildren(Type t, bool includeInactive) { return gameObject.GetComponentsInChildren(t, includeInactive); }

        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        public void GetComponentsInChildren<T>(List<T> results) { gameObject.GetComponentsInChildren(results); }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { gameObject.GetComponentsInChildren(includeInactive, result); }

        public Component GetComponentInParent(Type t) { return gameObject.GetComponentInParent(t); }

        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        public T[] GetComponentsInParent<T>() { return gameObject.GetComponentsInParent<T>(); }

        public T[] GetComponentsInParent<T>(bool includeInactive) { return gameObject.GetComponentsInParent<T>(includeInactive); }

        public Component[] GetComponentsInParent(Type t, bool includeInactive = false) { return gameObject.GetComponentsInParent(t, includeInactive); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

        public void BroadcastMessage(string methodName) { gameObject.BroadcastMessage(methodName); }

        public void BroadcastMessage(string methodName, object parameter) { gameObject.BroadcastMessage(methodName, parameter); }

        public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, options); }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, parameter, options); }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessageUpwards(methodName, value, options);
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options) { gameObject.SendMessageUpwards(methodName, options); }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (gameObject != null && !gameObject.isAsset) Engine.Refresh(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool running;
        internal bool started;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            return Coroutines.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object result = Messages.CallByName(this, methodName, value, true, out bool found);
            if (!found)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return result is IEnumerator routine ? Coroutines.Start(this, routine, methodName) : null;
        }

        public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, routine); }

        public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, routine); }

        public void StopCoroutine(string methodName) { Coroutines.Stop(this, methodName); }

        public void StopAllCoroutines() { Coroutines.StopAll(this); }

        public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }

        /// <summary>
        /// A repeatRate of zero or less makes the method run only once here, while Unity throws an
        /// exception for a rate that small.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Invokes.Add(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Invokes.Cancel(this, null); }

        public void CancelInvoke(string methodName) { Invokes.Cancel(this, methodName); }

        public bool IsInvoking() { return Invokes.IsInvoking(this, null); }

        public bool IsInvoking(string methodName) { return Invokes.IsInvoking(this, methodName); }
    }
}
