// Replaces NGUI's EventDelegate: a callback kept in a list (a button's onClick, a tween's
// onFinished, ...), given either as a delegate or as a target object and the name of one of its
// methods, with parameters for such a method.
using System;
using System.Collections.Generic;
using System.Reflection;

public class EventDelegate
{
    public delegate void Callback();

    /// <summary>One argument handed to a method named by string.</summary>
    public class Parameter
    {
        public object value;

        public Parameter() { }

        public Parameter(object value) { this.value = value; }
    }

    Callback mCallback;
    object mTarget;
    string mMethodName;
    MethodInfo mMethod;
    Parameter[] mParameters;

    /// <summary>Removed from its list after it has run once.</summary>
    public bool oneShot;

    public EventDelegate() { }

    public EventDelegate(Callback call) { mCallback = call; }

    public EventDelegate(object target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
        if (target != null && !string.IsNullOrEmpty(methodName))
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = target.GetType(); t != null && mMethod == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(flags | BindingFlags.DeclaredOnly))
                    if (m.Name == methodName) { mMethod = m; break; }
        }
        int count = mMethod != null ? mMethod.GetParameters().Length : 0;
        mParameters = new Parameter[count];
        for (int i = 0; i < count; i++) mParameters[i] = new Parameter();
    }

    /// <summary>The arguments of a method named by string, one per parameter of the method.</summary>
    public Parameter[] parameters { get { return mParameters ?? (mParameters = new Parameter[0]); } }

    public bool isValid { get { return mCallback != null || mMethod != null; } }

    /// <summary>Runs the callback; false when there is nothing to run.</summary>
    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        if (mMethod != null)
        {
            if (mTarget is UnityEngine.Object o && !o) return false;
            object[] args = new object[mParameters.Length];
            for (int i = 0; i < args.Length; i++) args[i] = mParameters[i] != null ? mParameters[i].value : null;
            mMethod.Invoke(mTarget, args);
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
