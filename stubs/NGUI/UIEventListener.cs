// Replaces NGUI's UIEventListener: a script put on an object so that code can hook its UI events
// (onClick, onPress, onDrag, onDragEnd) with delegates instead of writing a script with OnClick,
// OnPress, ...
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;
    public VoidDelegate onDragEnd;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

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
