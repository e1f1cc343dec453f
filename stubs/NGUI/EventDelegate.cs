// Replaces NGUI's EventDelegate: a callback kept in a list (a button's onClick, a tween's
// onFinished, ...), given either as a delegate or as a target object and the name of one of its
// methods, with parameters for such a method.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    /// <summary>One argument handed to a method named by string.</summary>
    [Serializable]
    public class Parameter
    {
        public object value;

        public Parameter() { }

        public Parameter(object value) { this.value = value; }
    }

    // A delegate given as target and method name is kept by the engine's serializer (a copied
    // object's delegates point at the copy's scripts); a callback given in code is not.
    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] Parameter[] mParameters;
    Callback mCallback;
    MethodInfo mMethod;

    /// <summary>Removed from its list after it has run once.</summary>
    public bool oneShot;

    public EventDelegate() { }

    public EventDelegate(Callback call) { mCallback = call; }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
        MethodInfo m = method;
        int count = m != null ? m.GetParameters().Length : 0;
        mParameters = new Parameter[count];
        for (int i = 0; i < count; i++) mParameters[i] = new Parameter();
    }

    /// <summary>The target's method of that name (its own or a base class's).</summary>
    MethodInfo method
    {
        get
        {
            if (mMethod != null || ReferenceEquals(mTarget, null) || string.IsNullOrEmpty(mMethodName)) return mMethod;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = mTarget.GetType(); t != null && mMethod == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(flags))
                    if (m.Name == mMethodName) { mMethod = m; break; }
            return mMethod;
        }
    }

    /// <summary>The arguments of a method named by string, one per parameter of the method.</summary>
    public Parameter[] parameters { get { return mParameters ?? (mParameters = new Parameter[0]); } }

    public bool isValid { get { return mCallback != null || method != null; } }

    /// <summary>Runs the callback; false when there is nothing to run.</summary>
    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        MethodInfo m = method;
        if (m != null)
        {
            if (!mTarget) return false;
            Parameter[] ps = parameters;
            object[] args = new object[m.GetParameters().Length];
            for (int i = 0; i < args.Length && i < ps.Length; i++) args[i] = ps[i] != null ? ps[i].value : null;
            m.Invoke(mTarget, args);
            return true;
        }
        return false;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj)) return true;
        if (obj is Callback cb) return mCallback != null && mCallback.Equals(cb);
        EventDelegate other = obj as EventDelegate;
        if (other == null) return false;
        if (mCallback != null || other.mCallback != null)
            return mCallback != null && mCallback.Equals(other.mCallback);
        return ReferenceEquals(mTarget, other.mTarget) && mMethodName == other.mMethodName;
    }

    public override int GetHashCode()
    {
        if (mCallback != null) return mCallback.GetHashCode();
        return mMethodName != null ? mMethodName.GetHashCode() : 0;
    }

    /// <summary>Runs the delegates of the list in order. A delegate a callback removes before its
    /// turn doesn't run, one it adds waits for the next time; one-shot delegates are dropped after running.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        EventDelegate[] snapshot = list.ToArray();
        foreach (EventDelegate del in snapshot)
        {
            if (del == null || IndexOf(list, del) < 0) continue;
            del.Execute();
            if (del.oneShot)
            {
                int i = IndexOf(list, del);
                if (i >= 0) list.RemoveAt(i);
            }
        }
    }

    static int IndexOf(List<EventDelegate> list, EventDelegate del)
    {
        for (int i = 0; i < list.Count; i++)
            if (ReferenceEquals(list[i], del)) return i;
        return -1;
    }

    /// <summary>Makes the callback the only one in the list.</summary>
    public static void Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return;
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
    }

    /// <summary>Adds the callback unless the list already holds it.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(callback)) return d;
        EventDelegate del = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || ev == null) return;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(ev)) return;
        ev.oneShot = oneShot;
        list.Add(ev);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
            if (list[i] != null && list[i].Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null || ev == null) return false;
        for (int i = 0; i < list.Count; i++)
            if (ev.Equals(list[i]))
            {
                list.RemoveAt(i);
                return true;
            }
        return false;
    }
}
