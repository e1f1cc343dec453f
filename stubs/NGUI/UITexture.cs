// Replaces NGUI's UITexture: a widget showing a whole texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    /// <summary>Takes the texture's size.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture != null && mTexture.width > 0 && mTexture.height > 0) SetDimensions(mTexture.width, mTexture.height);
    }
}
