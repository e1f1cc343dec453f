// Replaces NGUI's UIPanel: the root of a group of widgets, with an alpha, a depth and an optional
// clip rectangle. The clip rectangle is the base region moved by the clip offset; a scroll view
// moves the panel and shifts the clip offset back, so the clipped area stays put on screen.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth;
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public UIDrawCall.Clipping clipping
    {
        get { return mClipping; }
        set { mClipping = value; }
    }

    public bool hasClipping { get { return mClipping == UIDrawCall.Clipping.SoftClip || mClipping == UIDrawCall.Clipping.TextureMask; } }

    /// <summary>Center x, y and width, height of the clip rectangle before the clip offset.</summary>
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    public Vector2 clipSoftness
    {
        get { return mClipSoftness; }
        set { mClipSoftness = value; }
    }

    /// <summary>The clip rectangle in the panel's local space: the base region moved by the clip offset.
    /// A panel that doesn't clip covers the screen.</summary>
    public Vector4 finalClipRegion
    {
        get
        {
            if (mClipping == UIDrawCall.Clipping.None)
            {
                Vector2 size = GetViewSize();
                return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
            }
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
        }
    }

    /// <summary>Sets the clip rectangle: center and size.</summary>
    public void SetRect(float x, float y, float width, float height)
    {
        mClipRange = new Vector4(x, y, width, height);
    }

    /// <summary>The size of the visible area: the clip rectangle, else the screen in UI units.</summary>
    public Vector2 GetViewSize()
    {
        if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
        Vector2 size = NGUITools.screenSize;
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        if (root != null && size.y > 0f) size *= root.activeHeight / size.y;
        return size;
    }

    /// <summary>Bottom-left, top-left, top-right, bottom-right of the visible area, in the panel's local space.</summary>
    public Vector3[] localCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - 0.5f * cr.z, y0 = cr.y - 0.5f * cr.w;
            float x1 = x0 + cr.z, y1 = y0 + cr.w;
            return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; i++) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }

    /// <summary>
    /// Re-applies the clip region to what the panel draws; the stand-in draws nothing, so there is
    /// nothing to redo.
    /// </summary>
    public void RefreshClipping()
    {
    }

    /// <summary>Whether any part of the widget lies inside the clip rectangle.</summary>
    public bool IsVisible(UIWidget w)
    {
        if (!hasClipping) return true;
        Vector3[] corners = w.worldCorners;
        Vector4 cr = finalClipRegion;
        float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
        foreach (Vector3 c in corners)
        {
            Vector3 p = transform.InverseTransformPoint(c);
            minX = Mathf.Min(minX, p.x); maxX = Mathf.Max(maxX, p.x);
            minY = Mathf.Min(minY, p.y); maxY = Mathf.Max(maxY, p.y);
        }
        float hw = cr.z * 0.5f, hh = cr.w * 0.5f;
        return maxX >= cr.x - hw && minX <= cr.x + hw && maxY >= cr.y - hh && minY <= cr.y + hh;
    }
}
