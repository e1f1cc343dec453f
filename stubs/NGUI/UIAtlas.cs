// Replaces NGUI's UIAtlas: a texture holding many sprites, looked up by name.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    public List<UISpriteData> spriteList
    {
        get { return mSprites; }
        set { mSprites = value ?? new List<UISpriteData>(); }
    }

    /// <summary>The sprite of that name, or null.</summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData s in mSprites)
            if (s != null && s.name == name) return s;
        return null;
    }
}
