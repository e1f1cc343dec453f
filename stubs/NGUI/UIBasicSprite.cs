// Replaces NGUI's UIBasicSprite: what sprites and textures share: how the image is laid out
// (type), flipped and filled.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

    public enum Flip { Nothing, Horizontally, Vertically, Both }

    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected Flip mFlip = Flip.Nothing;
    [SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
    [SerializeField] protected float mFillAmount = 1f;
    [SerializeField] protected bool mInvert;

    public Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    public Flip flip
    {
        get { return mFlip; }
        set { mFlip = value; }
    }

    public FillDirection fillDirection
    {
        get { return mFillDirection; }
        set { mFillDirection = value; }
    }

    /// <summary>How much of a Filled image shows, 0..1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    public bool invert
    {
        get { return mInvert; }
        set { mInvert = value; }
    }
}
