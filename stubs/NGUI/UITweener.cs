// Replaces NGUI's UITweener: the base of the tweens. Each Update of the engine's player loop moves
// the tween's factor by the time passed over the duration (after the delay), in the direction it
// plays; the factor is eased by the method (and the animation curve when one is set) and handed to
// OnUpdate, which applies it. A Once tween stops at its end, disables itself and runs onFinished;
// Loop starts over, PingPong turns around.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

    public enum Style { Once, Loop, PingPong }

    /// <summary>The tween whose onFinished is running.</summary>
    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    /// <summary>Applied to the eased factor when set.</summary>
    public AnimationCurve animationCurve;
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    /// <summary>Older way to hear the end: the method of that name is called on eventReceiver.</summary>
    public GameObject eventReceiver;
    public string callWhenFinished;

    float mFactor;
    int mDir = 1;
    bool mStarted;
    float mDelayLeft;

    public Direction direction { get { return mDir < 0 ? Direction.Reverse : Direction.Forward; } }

    protected virtual void Update()
    {
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= dt;
            if (mDelayLeft > 0f) return;
            dt = -mDelayLeft;
            mDelayLeft = 0f;
        }

        mFactor += (duration > 0f ? dt / duration : 1f) * mDir;
        bool finished = false;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
            else if (mFactor < 0f) mFactor += Mathf.Ceil(-mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = Mathf.Max(0f, 2f - mFactor);
                mDir = -mDir;
            }
            else if (mFactor < 0f)
            {
                mFactor = Mathf.Min(1f, -mFactor);
                mDir = -mDir;
            }
        }
        else if ((mDir > 0 && mFactor >= 1f) || (mDir < 0 && mFactor <= 0f) || duration <= 0f)
        {
            mFactor = mDir > 0 ? 1f : 0f;
            finished = true;
        }

        Sample(mFactor, finished);
        if (finished) Finish();
    }

    void Finish()
    {
        enabled = false;
        UITweener old = current;
        current = this;
        try
        {
            EventDelegate.Execute(onFinished);
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
        finally { current = old; }
    }

    /// <summary>Applies the tween at the factor (0..1), eased by the method and the curve.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn: val = val * val; break;
            case Method.EaseOut: val = 1f - (1f - val) * (1f - val); break;
            case Method.EaseInOut: val = val * val * (3f - 2f * val); break;
            case Method.BounceIn: val = 1f - Bounce(1f - val); break;
            case Method.BounceOut: val = Bounce(val); break;
        }
        if (animationCurve != null) val = animationCurve.Evaluate(val);
        OnUpdate(val, isFinished);
    }

    /// <summary>A ball dropped from 1 to 0 bouncing three times, turned upside down: 0 at the start, 1 at the end.</summary>
    static float Bounce(float t)
    {
        const float k = 7.5625f;
        if (t < 1f / 2.75f) return k * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return k * t * t + 0.984375f;
    }

    /// <summary>Applies the eased factor to what the tween moves.</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    /// <summary>Plays towards the end (forward) or the start; a stopped tween waits its delay again.</summary>
    public void Play(bool forward)
    {
        mDir = forward ? 1 : -1;
        if (!enabled) mStarted = false;
        enabled = true;
    }

    /// <summary>Goes back to the start of the direction it plays and shows it there.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDir < 0 ? 1f : 0f;
        Sample(mFactor, false);
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

    public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }

    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

    public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }

    public void RemoveOnFinished(EventDelegate del) { EventDelegate.Remove(onFinished, del); }

    /// <summary>The object's tween of that kind (added when missing), set to play once forward from the
    /// start with no finish callbacks left from before.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDir = 1;
        comp.duration = duration;
        comp.delay = 0f;
        comp.style = Style.Once;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.onFinished.Clear();
        comp.enabled = true;
        return comp;
    }
}
