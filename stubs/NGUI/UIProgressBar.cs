// Replaces NGUI's UIProgressBar: a bar showing a value from 0 to 1 with its foreground widget
// (the fill amount of a filled sprite). Its onChange list runs when the value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    /// <summary>The bar whose onChange is running.</summary>
    public static UIProgressBar current;

    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected UIWidget mBG;
    [SerializeField] protected float mValue = 1f;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    public UIWidget foregroundWidget
    {
        get { return mFG; }
        set { mFG = value; ForceUpdate(); }
    }

    public UIWidget backgroundWidget
    {
        get { return mBG; }
        set { mBG = value; ForceUpdate(); }
    }

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            ForceUpdate();
            UIProgressBar old = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = old; }
        }
    }

    /// <summary>Shows the value on a filled foreground sprite. Any other foreground keeps its full
    /// size (the bar would only draw part of it), so callers can place things along it.</summary>
    public void ForceUpdate()
    {
        UIBasicSprite sp = mFG as UIBasicSprite;
        if (sp != null && sp.type == UIBasicSprite.Type.Filled) sp.fillAmount = value;
    }
}
