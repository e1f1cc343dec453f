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
