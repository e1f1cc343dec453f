// Replaces NGUI's SpringPanel: glides a scroll view's panel to a target position over the engine's
// frames, keeping the clip area in place, then stops and calls onFinished.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public float strength = 10f;
    public OnFinished onFinished;

    Vector3 mTarget;
    bool mHasTarget;

    /// <summary>The local position the panel glides to.</summary>
    public Vector3 target
    {
        get { return mTarget; }
        set
        {
            mTarget = value;
            mHasTarget = true;
        }
    }

    protected virtual void Update()
    {
        if (!mHasTarget)
        {
            enabled = false;
            return;
        }
        Vector3 before = transform.localPosition;
        Vector3 after = NGUIMath.SpringLerp(before, mTarget, strength, Time.unscaledDeltaTime);
        bool done = (after - mTarget).sqrMagnitude < 0.01f;
        if (done) after = mTarget;

        Vector3 offset = after - before;
        UIScrollView sv = GetComponent<UIScrollView>();
        if (sv != null) sv.MoveRelative(offset);
        else
        {
            transform.localPosition = after;
            UIPanel p = GetComponent<UIPanel>();
            if (p != null) p.clipOffset -= new Vector2(offset.x, offset.y);
        }

        if (done)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }

    /// <summary>Starts the object's panel gliding to the local position pos.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
