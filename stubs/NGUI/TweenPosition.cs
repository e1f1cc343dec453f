// Replaces NGUI's TweenPosition: moves the object from one position to another, in its parent's
// space or, with worldSpace, in the world.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace;

    public Vector3 value
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set
        {
            if (worldSpace) transform.position = value;
            else transform.localPosition = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin(go, duration, 0f, pos, false); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace) { return Begin(go, duration, 0f, pos, worldSpace); }

    public static TweenPosition Begin(GameObject go, float duration, float delay, Vector3 pos) { return Begin(go, duration, delay, pos, false); }

    /// <summary>Moves the object from where it is to pos over the duration, after the delay.</summary>
    public static TweenPosition Begin(GameObject go, float duration, float delay, Vector3 pos, bool worldSpace)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.worldSpace = worldSpace;
        comp.delay = delay;
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f && delay <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
