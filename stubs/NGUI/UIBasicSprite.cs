// Replaces NGUI's UIBasicSprite: what sprites and textures share: how the image is laid out
// (type), flipped and filled.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

    public enum Flip { Nothing, Horizontally, Vertically, Both }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected Flip mFlip = Flip.Nothing;
    [SerializeField] protected float mFillAmount = 1f;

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

    /// <summary>How much of a Filled image shows, 0..1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}
