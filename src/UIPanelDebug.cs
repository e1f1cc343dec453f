/*
 * Writes three logs when enabled: one for sprites, one for textures and one for fonts. Each covers
 * every matching component under this object, including inactive ones, with one tab-separated line
 * each.
 */
using UnityEngine;

/// <summary>
/// 显示打开的UI的资源信息，用来统计资源使用情况
/// </summary>
public class UIPanelDebug : MonoBehaviour
{
    void OnEnable()
    {
        PrintLogAllSprite();
    }
    public void PrintLogAllSprite()
    {
        string str = this.name + " sprites:\n";

        // The true argument includes inactive children, so hidden parts of the panel are counted
        // too.
        UISprite[] sources = this.GetComponentsInChildren<UISprite>(true);
        foreach (UISprite item in sources)
        {
            if (null != item.atlas)
            {
                // Each line reads object name, atlas name, sprite name. A sprite without an atlas
                // is logged as such instead.
                str += item.name + "\t" + item.atlas.name +
                    "\t" + item.spriteName + "\n";
            }
            else
            {
                str += item.name + "\t atlas is null. \n";
            }
        }
        Debug.Log(str);


        str = this.name + " textures:\n";
        UITexture[] textures = this.GetComponentsInChildren<UITexture>(true);
        foreach (UITexture tx in textures)
        {
            if (null != tx.mainTexture)
            {
                str += tx.name + "\t" + tx.mainTexture.name + "\n";
            }
            else
            {
                str += tx.name + "\t mainTexture is null \n";
            }
        }
        Debug.Log(str);


        str = this.name + " fonts:\n";
        UILabel[] labels = this.GetComponentsInChildren<UILabel>(true);
        foreach (UILabel lb in labels)
        {
            // A TrueType font is reported first, then a bitmap font. A label with neither is
            // logged as having no font.
            if (null != lb.trueTypeFont)
            {
                str += lb.name + "\t" + lb.trueTypeFont.name + "\n";
            }
            else if (null != lb.bitmapFont)
            {
                str += lb.name + "\t" + lb.bitmapFont.name + "\n";
            }
            else
            {
                str += lb.name + "\t font is null \n";
            }
        }
        Debug.Log(str);
    }
}
