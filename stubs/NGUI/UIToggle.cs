// Replaces NGUI's UIToggle: a checkbox or, with a group number, one of a set of radio buttons.
// A click flips it; turning one of a group on turns the others of the group off. Its onChange
// list runs whenever the value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public static List<UIToggle> list = new List<UIToggle>();

    /// <summary>The toggle whose onChange is running.</summary>
    public static UIToggle current;

    /// <summary>Toggles with the same non-zero group are radio buttons.</summary>
    public int group;

    /// <summary>Shown (alpha 1) while the toggle is on, hidden while off.</summary>
    public UIWidget activeSprite;

    public bool startsActive;
    public bool instantTween;
    /// <summary>Whether the last toggle of a group that is on may be turned off.</summary>
    public bool optionCanBeNone;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;
    bool mInit;

    public bool value
    {
        get { return mInit ? mIsActive : startsActive; }
        set { Set(value, true); }
    }

    void Awake()
    {
        if (!list.Contains(this)) list.Add(this);
        if (mInit) return;
        mInit = true;
        mIsActive = startsActive;
        if (activeSprite != null) activeSprite.alpha = mIsActive ? 1f : 0f;
    }

    void OnDestroy() { list.Remove(this); }

    /// <summary>A click flips the toggle; the one that is on in a group stays on unless optionCanBeNone.</summary>
    void OnClick()
    {
        if (!enabled) return;
        if (group != 0 && value && !optionCanBeNone) return;
        value = !value;
    }

    /// <summary>Sets the state; with notify, onChange runs when it changes. Turning one of a
    /// group on turns the others of the group off.</summary>
    public void Set(bool state, bool notify = true)
    {
        if (!list.Contains(this)) list.Add(this);
        bool was = value;
        mInit = true;
        mIsActive = was;
        if (was == state) return;
        if (group != 0 && state)
        {
            foreach (UIToggle t in list.ToArray())
                if (t != this && t && t.group == group) t.Set(false, notify);
        }
        mIsActive = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
        if (notify) Notify();
    }

    void Notify()
    {
        UIToggle old = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = old; }
    }
}
