// Replaces NGUI's UIProgressBar: a bar showing a value from 0 to 1 with its foreground widget
// (the fill amount of a filled sprite, else the width or height against the background). Its
// onChange list runs when the value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

    /// <summary>The bar whose onChange is running.</summary>
    public static UIProgressBar current;

    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected UIWidget mBG;
    [SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;
    [SerializeField] protected float mValue = 1f;

    /// <summary>0 for a smooth bar, else the number of values it snaps to.</summary>
    public int numberOfSteps;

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

    public FillDirection fillDirection
    {
        get { return mFill; }
        set { mFill = value; ForceUpdate(); }
    }

    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set
        {
            float before = this.value;
            mValue = Mathf.Clamp01(value);
            if (before == this.value) return;
            ForceUpdate();
            UIProgressBar old = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = old; }
        }
    }

    /// <summary>Shows the value on the foreground widget.</summary>
    public void ForceUpdate()
    {
        if (mFG == null) return;
        float v = value;
        UIBasicSprite sp = mFG as UIBasicSprite;
        bool horizontal = mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft;
        if (sp != null && sp.type == UIBasicSprite.Type.Filled)
        {
            sp.fillAmount = v;
            return;
        }
        if (mBG == null) return;
        if (horizontal) mFG.width = Mathf.RoundToInt(mBG.width * v);
        else mFG.height = Mathf.RoundToInt(mBG.height * v);
    }
}
