// Replaces NGUI's UIRoot: the top of a UI tree, which sets how many UI units the screen is high:
// the manual height, or with fitWidth on a screen narrower than manualWidth x manualHeight, the
// height that keeps manualWidth on screen. Every enabled root is in UIRoot.list.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    public int manualWidth = 1280;
    public int manualHeight = 720;
    public bool fitWidth;

    /// <summary>The screen height in UI units.</summary>
    public int activeHeight
    {
        get
        {
            Vector2 screen = NGUITools.screenSize;
            if (fitWidth && screen.x > 0f && screen.y > 0f)
            {
                float byWidth = manualWidth * screen.y / screen.x;
                if (byWidth > manualHeight) return Mathf.RoundToInt(byWidth);
            }
            return manualHeight;
        }
    }

    /// <summary>UI units per screen pixel.</summary>
    public float pixelSizeAdjustment
    {
        get
        {
            int h = Mathf.Max(1, Screen.height);
            return (float)activeHeight / h;
        }
    }

    protected virtual void Awake() { if (!list.Contains(this)) list.Add(this); }

    protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }

    protected virtual void OnDisable() { list.Remove(this); }

    protected virtual void OnDestroy() { list.Remove(this); }
}
