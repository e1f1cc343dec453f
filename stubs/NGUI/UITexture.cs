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

    Material mMat;

    /// <summary>
    /// The material the texture is drawn with; the widget makes its own on first use, so its
    /// properties (e.g. "_IsGray") are set for this widget alone.
    /// </summary>
    public Material material
    {
        get
        {
            if (mMat == null) mMat = new Material((Shader)null);
            return mMat;
        }
        set { mMat = value; }
    }

    /// <summary>Takes the texture's size.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture != null && mTexture.width > 0 && mTexture.height > 0) SetDimensions(mTexture.width, mTexture.height);
    }
}
