// Replaces NGUI's TweenAlpha: fades the widget or panel on the object (else the first one below
// it) between two alphas.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect mRect;
    float mAlpha = 1f;

    UIRect rect
    {
        get
        {
            if (mRect == null) mRect = GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>();
            return mRect;
        }
    }

    /// <summary>The alpha of the widget or panel faded.</summary>
    public float value
    {
        get { return rect != null ? rect.alpha : mAlpha; }
        set
        {
            mAlpha = value;
            if (rect != null) rect.alpha = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha) { return Begin(go, duration, alpha, 0f); }

    /// <summary>Fades the object from its alpha now to the given one over the duration, after the delay.</summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.delay = delay;
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f && delay <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
