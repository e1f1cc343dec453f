// Replaces NGUI's UIDragScrollView: put on an item of a scroll view, it hands the touches on the
// item (press, drag) to the scroll view, so dragging the item drags the list.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    UIScrollView target
    {
        get
        {
            if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            return scrollView;
        }
    }

    void OnPress(bool pressed)
    {
        if (enabled && target != null) target.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && target != null) target.Drag();
    }
}
