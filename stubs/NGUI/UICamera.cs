// Replaces NGUI's UICamera: the UI's input. It knows the object under the pointer (hovered), the
// selected one and the touch being handled, and sends the UI events (OnPress, OnClick, OnDrag, ...)
// to an object's scripts. Nothing reads a real screen here: Click and Drag hand a tap or a drag to
// an object the way a touch would.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>One touch or the mouse: where it is, how far it moved and what it is on.</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        /// <summary>The object under the touch now.</summary>
        public GameObject current;
        /// <summary>The object the touch went down on.</summary>
        public GameObject pressed;
        public GameObject dragged;
    }

    public delegate void OnScreenResize();

    public static List<UICamera> list = new List<UICamera>();

    /// <summary>Called when the screen changes size.</summary>
    public static OnScreenResize onScreenResize;

    /// <summary>The touch being handled, while an event is sent; else null.</summary>
    public static MouseOrTouch currentTouch;

    /// <summary>Which touch is handled: -1 the left mouse button, 0 and up the fingers.</summary>
    public static int currentTouchID = -1;

    /// <summary>The camera of the event being handled.</summary>
    public static Camera currentCamera;

    public static GameObject hoveredObject;

    static GameObject mSelected;
    static int mLastWidth;
    static int mLastHeight;

    Camera mCam;

    public Camera cachedCamera
    {
        get
        {
            if (mCam == null) mCam = GetComponent<Camera>();
            return mCam;
        }
    }

    /// <summary>The camera of the first UI camera.</summary>
    public static Camera mainCamera
    {
        get
        {
            foreach (UICamera uc in list)
                if (uc && uc.cachedCamera != null) return uc.cachedCamera;
            return null;
        }
    }

    /// <summary>The selected object; changing it sends OnSelect(false) to the old one and OnSelect(true) to the new.</summary>
    public static GameObject selectedObject
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = value;
            if (old != null) Notify(old, "OnSelect", false);
            if (value != null) Notify(value, "OnSelect", true);
        }
    }

    /// <summary>Sends the event to every script on the object that has a method of that name.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>A tap on the object: it is hovered, pressed, released, selected and clicked, as a
    /// finger going down and up on it at the given screen position would. An object whose collider
    /// is off can't be touched.</summary>
    public static void Click(GameObject go, Vector2 screenPos)
    {
        if (!CanTouch(go)) return;
        MouseOrTouch touch = Begin(go, screenPos);
        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        selectedObject = go;
        Notify(go, "OnClick", null);
        End(touch);
    }

    public static void Click(GameObject go) { Click(go, Vector2.zero); }

    /// <summary>A drag on the object by delta screen pixels: press, one drag step, release.</summary>
    public static void Drag(GameObject go, Vector2 delta)
    {
        if (!CanTouch(go)) return;
        MouseOrTouch touch = Begin(go, Vector2.zero);
        Notify(go, "OnPress", true);
        touch.dragged = go;
        Notify(go, "OnDragStart", null);
        touch.pos += delta;
        touch.delta = delta;
        Notify(go, "OnDrag", delta);
        Notify(go, "OnDragEnd", null);
        Notify(go, "OnPress", false);
        End(touch);
    }

    static bool CanTouch(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider col = go.GetComponent<Collider>();
        return col == null || col.enabled;
    }

    static MouseOrTouch Begin(GameObject go, Vector2 screenPos)
    {
        MouseOrTouch touch = new MouseOrTouch { pos = screenPos, current = go, pressed = go };
        currentTouch = touch;
        currentTouchID = -1;
        currentCamera = mainCamera;
        hoveredObject = go;
        return touch;
    }

    static void End(MouseOrTouch touch)
    {
        if (currentTouch == touch) currentTouch = null;
    }

    protected virtual void Awake()
    {
        if (!list.Contains(this)) list.Add(this);
    }

    protected virtual void OnEnable()
    {
        if (!list.Contains(this)) list.Add(this);
    }

    protected virtual void OnDisable() { list.Remove(this); }

    protected virtual void OnDestroy() { list.Remove(this); }

    protected virtual void Update()
    {
        if (list.Count == 0 || list[0] != this) return;
        int w = Screen.width, h = Screen.height;
        if (w == mLastWidth && h == mLastHeight) return;
        bool first = mLastWidth == 0 && mLastHeight == 0;
        mLastWidth = w;
        mLastHeight = h;
        if (!first && onScreenResize != null) onScreenResize();
    }
}
