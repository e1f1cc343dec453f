// Replaces NGUI's UIScrollView: content under a clipping panel that is dragged or scrolled. Moving
// the content moves the panel's object and shifts the clip offset back by the same amount, so the
// clip area stays where it is on screen while the content slides under it.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public enum DragEffect { None, Momentum, MomentumAndSpring }

    public delegate void OnDragNotification();
    public delegate void OnMoveToEndNotification(bool isRight);
    public delegate void OnMovingNotification(Vector3 offset);

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    /// <summary>How much of the view one step of Scroll moves.</summary>
    public float scrollWheelFactor = 0.25f;
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    /// <summary>Whether a drag moves from the first touch movement on, rather than after a dead zone.</summary>
    public bool smoothDragStart = true;
    public UIProgressBar verticalScrollBar;

    /// <summary>Called when a drag starts.</summary>
    public OnDragNotification onDragStarted;
    /// <summary>Called when a drag or scroll hits an end of the content: isRight when the right (or bottom) end.</summary>
    public OnMoveToEndNotification onDragMovingToTheEnd;
    /// <summary>Called with each move of the content.</summary>
    public OnMovingNotification onMoving;

    UIPanel mPanel;
    UICenterOnChild mCenterOnChild;
    bool mPressed;
    bool mDragStarted;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    public UICenterOnChild centerOnChild
    {
        get
        {
            if (mCenterOnChild == null) mCenterOnChild = GetComponentInChildren<UICenterOnChild>();
            return mCenterOnChild;
        }
        set { mCenterOnChild = value; }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
    }

    /// <summary>Bounds of the content's widgets in the scroll view's space.</summary>
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

    /// <summary>The visible area in the scroll view's space (without a soft clip's faded border).</summary>
    void GetViewArea(out Vector2 min, out Vector2 max)
    {
        Vector4 cr = panel.finalClipRegion;
        Vector2 half = new Vector2(cr.z * 0.5f, cr.w * 0.5f);
        if (panel.clipping == UIDrawCall.Clipping.SoftClip)
        {
            half.x -= panel.clipSoftness.x;
            half.y -= panel.clipSoftness.y;
        }
        min = new Vector2(cr.x - half.x, cr.y - half.y);
        max = new Vector2(cr.x + half.x, cr.y + half.y);
    }

    Vector3 OnAxes(Vector3 v)
    {
        if (!canMoveHorizontally) v.x = 0f;
        if (!canMoveVertically) v.y = 0f;
        v.z = 0f;
        return v;
    }

    /// <summary>Moves the content by the amount, in the scroll view's parent space.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        Vector2 co = panel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        panel.clipOffset = co;
        if (onMoving != null) onMoving(relative);
    }

    /// <summary>Moves the content by the amount, in world space.</summary>
    public void MoveAbsolute(Vector3 absolute)
    {
        Vector3 a = transform.InverseTransformPoint(absolute);
        Vector3 b = transform.InverseTransformPoint(Vector3.zero);
        MoveRelative(a - b);
    }

    /// <summary>Puts the content back at its start: its content pivot point on the same point of the view.</summary>
    public void ResetPosition()
    {
        DisableSpring();
        Bounds b = bounds;
        if (b.size.x == 0f && b.size.y == 0f) return;
        Vector2 min, max;
        GetViewArea(out min, out max);
        Vector2 po = NGUIMath.GetPivotOffset(contentPivot);
        Vector3 contentPoint = new Vector3(b.min.x + po.x * b.size.x, b.min.y + po.y * b.size.y, 0f);
        Vector3 viewPoint = new Vector3(min.x + po.x * (max.x - min.x), min.y + po.y * (max.y - min.y), 0f);
        Vector3 delta = OnAxes(viewPoint - contentPoint);
        if (delta.x != 0f || delta.y != 0f) MoveRelative(delta);
    }

    /// <summary>Keeps the content covering the view (or inside it when smaller): moves it back at once
    /// (instant) or springs it back. Tells onDragMovingToTheEnd which end was hit. False when nothing moved.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        Bounds b = bounds;
        Vector2 min, max;
        GetViewArea(out min, out max);
        Vector3 constraint = OnAxes(NGUIMath.ConstrainRect(b.min, b.max, min, max));
        if (constraint.sqrMagnitude <= 0.1f) return false;
        if (onDragMovingToTheEnd != null)
        {
            float along = canMoveHorizontally ? constraint.x : -constraint.y;
            if (along != 0f) onDragMovingToTheEnd(along > 0f);
        }
        if (instant || dragEffect != DragEffect.MomentumAndSpring) MoveRelative(constraint);
        else SpringPanel.Begin(gameObject, transform.localPosition + constraint, 13f);
        return true;
    }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    /// <summary>A touch going down on (pressed) or up from the content.</summary>
    public void Press(bool pressed)
    {
        if (!enabled || !gameObject.activeInHierarchy) return;
        if (pressed)
        {
            mPressed = true;
            mDragStarted = false;
            DisableSpring();
        }
        else
        {
            mPressed = false;
            if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None);
        }
    }

    /// <summary>The current touch moved: the content follows it on the axes it may move along.</summary>
    public void Drag()
    {
        if (!enabled || !mPressed || UICamera.currentTouch == null) return;
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null) onDragStarted();
        }
        Vector2 d = UICamera.currentTouch.delta;
        if (UIRoot.list.Count > 0) d *= UIRoot.list[0].pixelSizeAdjustment;
        Vector3 offset = OnAxes(new Vector3(d.x, d.y, 0f));
        if (offset.x == 0f && offset.y == 0f) return;
        MoveRelative(offset);
        if (restrictWithinPanel && dragEffect != DragEffect.MomentumAndSpring) RestrictWithinBounds(true);
    }

    /// <summary>A scroll by delta steps, each a scrollWheelFactor of the view: positive moves the
    /// content left (or down), then the content is kept within bounds.</summary>
    public void Scroll(float delta)
    {
        if (!enabled || !gameObject.activeInHierarchy || delta == 0f) return;
        DisableSpring();
        Vector2 min, max;
        GetViewArea(out min, out max);
        Vector3 step = new Vector3((max.x - min.x) * delta * scrollWheelFactor, (max.y - min.y) * delta * scrollWheelFactor, 0f);
        MoveRelative(OnAxes(-step));
        if (restrictWithinPanel) RestrictWithinBounds(true);
    }
}
