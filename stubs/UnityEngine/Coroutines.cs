// Stand-in for the Unity engine (UnityEngine assembly): coroutines and the instructions they yield
// (null, WaitForSeconds, WaitForSecondsRealtime, WaitForEndOfFrame, WaitForFixedUpdate, a
// CustomYieldInstruction such as WWW, an AsyncOperation, a nested IEnumerator or Coroutine),
// resumed by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float waitUntil;

        public WaitForSecondsRealtime(float time) { waitUntil = Time.realtimeSinceStartup + time; }

        public override bool keepWaiting { get { return Time.realtimeSinceStartup < waitUntil; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { None, NextFrame, Seconds, EndOfFrame, FixedUpdate, Custom, Async, Child }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        internal Wait wait;
        internal int waitFrame;
        internal float resumeTime;
        internal object waitOn;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> active = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.gameObject == null || !owner.gameObject.activeInHierarchy || owner.destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine, methodName);
            active.Add(co);
            Step(co);
            return co;
        }

        /// <summary>Runs the routine to its next yield and records what it waits for.</summary>
        static void Step(Coroutine co)
        {
            while (true)
            {
                if (co.done) return;
                bool more;
                try
                {
                    more = co.routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }
                if (co.done) return;
                if (!more)
                {
                    Finish(co);
                    return;
                }
                object y = co.routine.Current;
                co.waitOn = y;
                co.waitFrame = Time.frameCount;
                if (y is WaitForSeconds ws)
                {
                    co.wait = Coroutine.Wait.Seconds;
                    co.resumeTime = Time.time + ws.seconds;
                }
                else if (y is WaitForEndOfFrame) co.wait = Coroutine.Wait.EndOfFrame;
                else if (y is WaitForFixedUpdate) co.wait = Coroutine.Wait.FixedUpdate;
                else if (y is CustomYieldInstruction) co.wait = Coroutine.Wait.Custom;
                else if (y is AsyncOperation) co.wait = Coroutine.Wait.Async;
                else if (y is Coroutine child)
                {
                    if (child.done) co.wait = Coroutine.Wait.NextFrame;
                    else
                    {
                        co.wait = Coroutine.Wait.Child;
                        child.waiters.Add(co);
                    }
                }
                else if (y is IEnumerator nested)
                {
                    Coroutine nestedCoroutine = new Coroutine(co.owner, nested, null);
                    active.Add(nestedCoroutine);
                    Step(nestedCoroutine);
                    if (nestedCoroutine.done) continue;
                    co.wait = Coroutine.Wait.Child;
                    nestedCoroutine.waiters.Add(co);
                }
                else co.wait = Coroutine.Wait.NextFrame;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            active.Remove(co);
            foreach (Coroutine w in co.waiters.ToArray())
            {
                if (w.done || w.wait != Coroutine.Wait.Child) continue;
                w.wait = Coroutine.Wait.None;
                Step(w);
            }
            co.waiters.Clear();
        }

        static bool Alive(Coroutine co)
        {
            return !co.done && !co.owner.destroyed && co.owner.gameObject.activeInHierarchy;
        }

        /// <summary>Resumes the coroutines waiting for the given phase of the frame.</summary>
        internal static void Resume(Coroutine.Wait phase)
        {
            foreach (Coroutine co in active.ToArray())
            {
                if (co.done) continue;
                if (!Alive(co))
                {
                    Kill(co);
                    continue;
                }
                bool ready;
                switch (co.wait)
                {
                    case Coroutine.Wait.NextFrame: ready = phase == Coroutine.Wait.NextFrame && co.waitFrame < Time.frameCount; break;
                    case Coroutine.Wait.Seconds: ready = phase == Coroutine.Wait.NextFrame && Time.time >= co.resumeTime; break;
                    case Coroutine.Wait.Custom: ready = phase == Coroutine.Wait.NextFrame && !((CustomYieldInstruction)co.waitOn).keepWaiting; break;
                    case Coroutine.Wait.Async: ready = phase == Coroutine.Wait.NextFrame && ((AsyncOperation)co.waitOn).isDone; break;
                    case Coroutine.Wait.EndOfFrame: ready = phase == Coroutine.Wait.EndOfFrame; break;
                    case Coroutine.Wait.FixedUpdate: ready = phase == Coroutine.Wait.FixedUpdate && co.waitFrame < Time.frameCount; break;
                    default: ready = false; break;
                }
                if (!ready) continue;
                co.wait = Coroutine.Wait.None;
                Step(co);
            }
        }

        static void Kill(Coroutine co)
        {
            co.done = true;
            active.Remove(co);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in active.ToArray())
                if (co.owner == owner && co.routine == routine) Kill(co);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && routine.owner == owner) Kill(routine);
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in active.ToArray())
                if (co.owner == owner && co.methodName == methodName) Kill(co);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in active.ToArray())
                if (co.owner == owner) Kill(co);
        }
    }

    internal static class Invokes
    {
        sealed class Entry
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float time;
            internal float repeat;
        }

        static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float delay, float repeat)
        {
            entries.Add(new Entry { owner = owner, method = method, time = Time.time + delay, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            entries.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return entries.Exists(e => e.owner == (object)owner && (method == null || e.method == method));
        }

        /// <summary>Calls the invokes that are due.</summary>
        internal static void Run()
        {
            foreach (Entry e in entries.ToArray())
            {
                if (!entries.Contains(e) || e.time > Time.time) continue;
                if (e.owner.destroyed)
                {
                    entries.Remove(e);
                    continue;
                }
                if (e.repeat > 0f) e.time += e.repeat;
                else entries.Remove(e);
                Messages.CallByName(e.owner, e.method, null, false, out bool found);
                if (!found) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
            }
        }
    }
}
