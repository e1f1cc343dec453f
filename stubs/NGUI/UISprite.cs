// Replaces NGUI's UISprite: a widget showing one named sprite of an atlas.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    /// <summary>A sliced sprite can't be narrower than its left and right borders.</summary>
    public override int minWidth
    {
        get
        {
            UISpriteData sp = mType == Type.Sliced || mType == Type.Advanced ? GetAtlasSprite() : null;
            if (sp == null) return base.minWidth;
            return Mathf.Max(base.minWidth, sp.borderLeft + sp.borderRight + sp.paddingLeft + sp.paddingRight);
        }
    }

    /// <summary>A sliced sprite can't be lower than its top and bottom borders.</summary>
    public override int minHeight
    {
        get
        {
            UISpriteData sp = mType == Type.Sliced || mType == Type.Advanced ? GetAtlasSprite() : null;
            if (sp == null) return base.minHeight;
            return Mathf.Max(base.minHeight, sp.borderTop + sp.borderBottom + sp.paddingTop + sp.paddingBottom);
        }
    }

    /// <summary>The atlas entry of the current sprite, or null.</summary>
    public UISpriteData GetAtlasSprite()
    {
        return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
    }

    /// <summary>A simple or filled sprite takes the size of its atlas entry.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mType != Type.Simple && mType != Type.Filled) return;
        UISpriteData sp = GetAtlasSprite();
        if (sp == null) return;
        int w = sp.width + sp.paddingLeft + sp.paddingRight;
        int h = sp.height + sp.paddingTop + sp.paddingBottom;
        if (w > 0 && h > 0) SetDimensions(w, h);
    }
}
