// Replaces NGUI's UIWidget: a rectangle of the UI with a color, alpha, depth, size and pivot.
// The widget is not drawn; its size and corners are what layouts and scroll views read.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    /// <summary>Drawn in gray (a locked or unavailable item).</summary>
    public bool gray { get; set; }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    public virtual int minWidth { get { return 2; } }

    public virtual int minHeight { get { return 2; } }

    public int width
    {
        get { return mWidth; }
        set { mWidth = Mathf.Max(value, minWidth); }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = Mathf.Max(value, minHeight); }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// <summary>The size in the widget's own units.</summary>
    public virtual Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    /// <summary>Where the pivot lies inside the rectangle: (0,0) bottom-left to (1,1) top-right.</summary>
    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

    /// <summary>Bottom-left, top-left, top-right, bottom-right, in the widget's local space.</summary>
    public Vector3[] localCorners
    {
        get
        {
            Vector2 size = localSize;
            Vector2 po = pivotOffset;
            float x0 = -po.x * size.x, y0 = -po.y * size.y;
            float x1 = x0 + size.x, y1 = y0 + size.y;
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

    /// <summary>The panel the widget is drawn by: the nearest one among its parents.</summary>
    public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(gameObject); } }

    /// <summary>Shown, not transparent, and inside its panel's clip area.</summary>
    public bool isVisible
    {
        get
        {
            if (!gameObject.activeInHierarchy || !enabled || mColor.a < 0.001f) return false;
            UIPanel p = panel;
            return p == null || p.IsVisible(this);
        }
    }

    /// <summary>Whether any side follows an anchor target.</summary>
    public bool isAnchored { get { return leftAnchor.target || rightAnchor.target || bottomAnchor.target || topAnchor.target; } }

    protected virtual void Update()
    {
        if (isAnchored) UpdateAnchors();
    }

    /// <summary>Moves each anchored side to its place on the target (relative 0..1 across the
    /// target's rectangle, plus absolute), then sets the size and position from the four sides.</summary>
    public void UpdateAnchors()
    {
        Transform parent = transform.parent;
        Vector3 pos = transform.localPosition;
        Vector2 po = pivotOffset;
        float left = pos.x - po.x * mWidth, bottom = pos.y - po.y * mHeight;
        float right = left + mWidth, top = bottom + mHeight;
        Rect r;
        if (TargetRect(leftAnchor.target, parent, out r)) left = Mathf.Lerp(r.xMin, r.xMax, leftAnchor.relative) + leftAnchor.absolute;
        if (TargetRect(rightAnchor.target, parent, out r)) right = Mathf.Lerp(r.xMin, r.xMax, rightAnchor.relative) + rightAnchor.absolute;
        if (TargetRect(bottomAnchor.target, parent, out r)) bottom = Mathf.Lerp(r.yMin, r.yMax, bottomAnchor.relative) + bottomAnchor.absolute;
        if (TargetRect(topAnchor.target, parent, out r)) top = Mathf.Lerp(r.yMin, r.yMax, topAnchor.relative) + topAnchor.absolute;
        mWidth = Mathf.Max(minWidth, Mathf.RoundToInt(right - left));
        mHeight = Mathf.Max(minHeight, Mathf.RoundToInt(top - bottom));
        pos.x = left + po.x * mWidth;
        pos.y = bottom + po.y * mHeight;
        transform.localPosition = pos;
    }

    /// <summary>The target's rectangle (its widget or panel area, else its position) in the parent's space.</summary>
    static bool TargetRect(Transform target, Transform parent, out Rect rect)
    {
        rect = new Rect();
        if (target == null) return false;
        Vector3[] corners = null;
        UIWidget w = target.GetComponent<UIWidget>();
        if (w != null) corners = w.worldCorners;
        else
        {
            UIPanel p = target.GetComponent<UIPanel>();
            corners = p != null ? p.worldCorners : new Vector3[] { target.position };
        }
        float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
        foreach (Vector3 c in corners)
        {
            Vector3 l = parent != null ? parent.InverseTransformPoint(c) : c;
            minX = Mathf.Min(minX, l.x); maxX = Mathf.Max(maxX, l.x);
            minY = Mathf.Min(minY, l.y); maxY = Mathf.Max(maxY, l.y);
        }
        rect = Rect.MinMaxRect(minX, minY, maxX, maxY);
        return true;
    }

    /// <summary>Sets the size from the content (sprite or texture); a plain widget keeps its size.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        transform.localPosition = pos;
    }
}
