// Replaces NGUI's UIEventListener: a script put on an object so that code can hook its UI events
// (onClick, onPress, ...) with delegates instead of writing a script with OnClick, OnPress, ...
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public object parameter;

    public VoidDelegate onClick;
    public VoidDelegate onDoubleClick;
    public BoolDelegate onPress;
    public BoolDelegate onHover;
    public BoolDelegate onSelect;
    public VoidDelegate onDragStart;
    public VectorDelegate onDrag;
    public VoidDelegate onDragEnd;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }

    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }

    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }

    void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }

    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }

    /// <summary>The object's listener, added when it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
