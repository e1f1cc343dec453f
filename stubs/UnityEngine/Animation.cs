// Stand-in for the Unity engine (UnityEngine assembly): legacy Animation, AnimationClip,
// AnimationState, AnimationCurve (evaluated for real) and Animator. Clips have no frames here; an
// animation "plays" for its clip's length on the player loop's clock.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8,
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4,
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2,
    }

    public struct Keyframe
    {
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }

        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
    }

    [Serializable]
    public class AnimationCurve
    {
        readonly List<Keyframe> keyList = new List<Keyframe>();

        public AnimationCurve() { }

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public Keyframe[] keys
        {
            get { return keyList.ToArray(); }
            set
            {
                keyList.Clear();
                if (value != null) keyList.AddRange(value);
                keyList.Sort((a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length { get { return keyList.Count; } }

        public Keyframe this[int index] { get { return keyList[index]; } }

        /// <summary>The curve's value at time: Hermite interpolation between the keys, clamped outside.</summary>
        public float Evaluate(float time)
        {
            if (keyList.Count == 0) return 0f;
            if (time <= keyList[0].time) return keyList[0].value;
            Keyframe last = keyList[keyList.Count - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (keyList[i].time < time) i++;
            Keyframe a = keyList[i - 1], b = keyList[i];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float t = (time - a.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
            return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tangent = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal bool playing;
        internal float startTime;

        internal AnimationState(AnimationClip clip, string name)
        {
            this.clip = clip;
            this.name = name;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        public float time
        {
            // Time is worked out from the clock on each read, so a change of speed rescales the
            // whole elapsed time, unlike Unity, which adds each frame's delta times the speed; a
            // state that is not playing reads 0 here even after time was set.
            get { return playing ? (Time.time - startTime) * speed : 0f; }
            set { startTime = Time.time - (speed != 0f ? value / speed : 0f); }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 1f; }
            set { time = value * length; }
        }

        internal bool Running(WrapMode fallback)
        {
            if (!playing) return false;
            WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : fallback;
            if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
            return speed != 0f && time < length;
        }
    }

    public sealed class Animation : Behaviour, IEnumerable, ICloneHook
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

        public AnimationClip GetClip(string name) { return this[name]?.clip; }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState(clip, newName));
        }

        public bool isPlaying { get { return states.Exists(s => s.Running(wrapMode)); } }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.Running(wrapMode);
        }

        public bool Play() { return Play(PlayMode.StopSameLayer); }

        public bool Play(PlayMode mode)
        {
            if (clip == null) return false;
            if (this[clip.name] == null) AddClip(clip, clip.name);
            return Play(clip.name, mode);
        }

        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            // Every other state stops whatever the mode or layer, unlike Unity, where
            // StopSameLayer leaves other layers playing; resetting startTime also rewinds a state
            // that was already playing, which Unity does not do.
            foreach (AnimationState o in states) o.playing = false;
            s.playing = true;
            s.enabled = true;
            s.startTime = Time.time;
            return true;
        }

        /// <summary>
        /// No blending here: both overloads switch at once and ignore fadeLength, unlike Unity's
        /// weighted fade.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }

        public void CrossFade(string animation, float fadeLength) { Play(animation); }

        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }

        /// <summary>
        /// Delays the start of the same state instead of returning a duplicate state as Unity does;
        /// where Unity waits for the others to stop, a looping state here delays it at most until
        /// its clip length has run.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            AnimationState s = this[animation];
            if (s == null) return null;
            float wait = 0f;
            if (queue == QueueMode.CompleteOthers)
                foreach (AnimationState o in states)
                    if (o != s && o.Running(wrapMode)) wait = Math.Max(wait, o.length - o.time);
            foreach (AnimationState o in states) if (o != s) o.playing = o.playing && queue == QueueMode.CompleteOthers;
            s.playing = true;
            s.enabled = true;
            s.startTime = Time.time + wait;
            return s;
        }

        public void Stop()
        {
            foreach (AnimationState s in states) { s.playing = false; s.enabled = false; }
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null) { s.playing = false; s.enabled = false; }
        }

        /// <summary>
        /// Does nothing, unlike Unity, which applies the current animation states to the object.
        /// </summary>
        public void Sample() { }

        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        void ICloneHook.CopyTo(Object copy)
        {
            Animation a = (Animation)copy;
            foreach (AnimationState s in states)
                a.states.Add(new AnimationState(s.clip, s.name) { speed = s.speed, wrapMode = s.wrapMode, layer = s.layer });
        }
    }

    /// <summary>The engine's state-machine animator: the game only holds one in a field.</summary>
    public class Animator : Behaviour
    {
    }
}
