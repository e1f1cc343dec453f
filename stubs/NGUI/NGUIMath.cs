// Replaces NGUI's NGUIMath: widget bounds relative to a transform, spring smoothing, keeping a
// rectangle inside an area, and pivot offsets.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>(0,0) for bottom-left up to (1,1) for top-right.</summary>
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        return v;
    }

    /// <summary>Bounds of the active widgets under the transform, in its own space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans, false, true);
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        return CalculateRelativeWidgetBounds(relativeTo, content, false, true);
    }

    /// <summary>Bounds of the widgets on content (and below it when considerChildren), in
    /// relativeTo's space; inactive ones count only when considerInactive. Empty bounds when none.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive, bool considerChildren)
    {
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        if (content != null && relativeTo != null)
            Collect(relativeTo, content, considerInactive, considerChildren, ref any, ref min, ref max);
        if (!any) return new Bounds(Vector3.zero, Vector3.zero);
        Bounds b = new Bounds(min, Vector3.zero);
        b.Encapsulate(max);
        return b;
    }

    static void Collect(Transform relativeTo, Transform t, bool considerInactive, bool considerChildren,
        ref bool any, ref Vector3 min, ref Vector3 max)
    {
        if (!considerInactive && !t.gameObject.activeInHierarchy) return;
        UIWidget w = t.GetComponent<UIWidget>();
        if (w != null && (considerInactive || w.enabled))
        {
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(corner);
                if (!any)
                {
                    min = max = p;
                    any = true;
                }
                else
                {
                    min = Vector3.Min(min, p);
                    max = Vector3.Max(max, p);
                }
            }
        }
        if (!considerChildren) return;
        for (int i = 0; i < t.childCount; i++)
            Collect(relativeTo, t.GetChild(i), considerInactive, true, ref any, ref min, ref max);
    }

    /// <summary>How far a spring of the given strength closes the gap in deltaTime (0..1):
    /// the gap shrinks exponentially, strength times per second.</summary>
    public static float SpringLerp(float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        if (deltaTime <= 0f || strength <= 0f) return 0f;
        return 1f - (float)System.Math.Exp(-strength * deltaTime);
    }

    public static float SpringLerp(float from, float to, float strength, float deltaTime)
    {
        return Mathf.Lerp(from, to, SpringLerp(strength, deltaTime));
    }

    public static Vector2 SpringLerp(Vector2 from, Vector2 to, float strength, float deltaTime)
    {
        return Vector2.Lerp(from, to, SpringLerp(strength, deltaTime));
    }

    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        return Vector3.Lerp(from, to, SpringLerp(strength, deltaTime));
    }

    /// <summary>The smallest move that keeps the rectangle (minRect..maxRect) inside the area
    /// (minArea..maxArea); a rectangle larger than the area is kept covering it instead.</summary>
    public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        return new Vector2(Constrain(minRect.x, maxRect.x, minArea.x, maxArea.x),
                           Constrain(minRect.y, maxRect.y, minArea.y, maxArea.y));
    }

    static float Constrain(float min, float max, float minArea, float maxArea)
    {
        if (max - min <= maxArea - minArea)
        {
            if (min < minArea) return minArea - min;
            if (max > maxArea) return maxArea - max;
        }
        else
        {
            if (min > minArea) return minArea - min;
            if (max < maxArea) return maxArea - max;
        }
        return 0f;
    }
}
