// Replaces NGUI's UIButton (with the game's AddHandleFunction): a clickable object. While enabled,
// a click runs its onClick list; a disabled button turns its collider off and shows its target
// widget in the disabled color.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    /// <summary>The button whose onClick is running.</summary>
    public static UIButton current;

    public GameObject tweenTarget;
    public Color disabledColor = Color.grey;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    bool mEnabled = true;
    bool mColorKept;
    Color mDefaultColor;

    /// <summary>Whether the button reacts to clicks; setting it switches the collider and the look.</summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled || !mEnabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            mEnabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            UIWidget w = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UIWidget>();
            if (w == null) return;
            if (!mColorKept)
            {
                mDefaultColor = w.color;
                mColorKept = true;
            }
            w.color = value ? mDefaultColor : disabledColor;
        }
    }

    /// <summary>Makes a click call the method of that name on the target object's scripts.</summary>
    public void AddHandleFunction(GameObject target, string functionName)
    {
        if (target == null || string.IsNullOrEmpty(functionName)) return;
        onClick.Add(new EventDelegate(() => target.SendMessage(functionName, SendMessageOptions.DontRequireReceiver)));
    }

    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}
