// Replaces NGUI's TweenColor: tints the widget on the object (else the first one below it)
// between two colors.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    UIWidget mWidget;
    Color mColor = Color.white;

    UIWidget widget
    {
        get
        {
            if (mWidget == null) mWidget = GetComponent<UIWidget>() ?? GetComponentInChildren<UIWidget>();
            return mWidget;
        }
    }

    public Color value
    {
        get { return widget != null ? widget.color : mColor; }
        set
        {
            mColor = value;
            if (widget != null) widget.color = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Color.Lerp(from, to, factor);
    }

    /// <summary>Tints the object from its color now to the given one over the duration.</summary>
    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
        comp.from = comp.value;
        comp.to = color;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
