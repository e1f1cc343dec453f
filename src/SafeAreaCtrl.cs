/*
 * Moves NGUI widget anchors inward by fixed pixel amounts when SafeAreaCtrl.isiPhonex is set, with
 * one subclass per edge or shift; SafeAreaCtrl resets that flag and hides the safe-area panel in
 * its Awake.
 */
using UnityEngine;

public class SafeAreaAnchorBase : MonoBehaviour
{
    [HideInInspector]
    public UIWidget widget;
    /// <summary>
    /// The flag is read once in Awake, so it must already hold its final value when each widget
    /// wakes; objects without a UIWidget are left alone.
    /// </summary>
    void Awake()
    {
        widget = GetComponent<UIWidget>();
        if (widget != null && SafeAreaCtrl.isiPhonex)
        {
            ChangeAnchor();
        }
    }
    protected virtual void ChangeAnchor()
    { }
}

public class SafeAreaAnchorLeft : SafeAreaAnchorBase
{
    protected override void ChangeAnchor()
    {
        widget.leftAnchor.absolute += 85;
    }
}

public class SafeAreaAnchorLeftSpecial : SafeAreaAnchorBase
{
    protected override void ChangeAnchor()
    {
        // The special variants move both anchors, shifting the widget without resizing it, while
        // the plain variants move one edge and so narrow the widget.
        widget.leftAnchor.absolute += 85;
        widget.rightAnchor.absolute += 85;
    }
}

public class SafeAreaAnchorRight : SafeAreaAnchorBase
{
    protected override void ChangeAnchor()
    {
        widget.rightAnchor.absolute -= 85;
    }
}

public class SafeAreaAnchorRightSpecial : SafeAreaAnchorBase
{
    protected override void ChangeAnchor()
    {
        widget.leftAnchor.absolute -= 35;
        widget.rightAnchor.absolute -= 35;
    }
}

public class SafeAreaAnchorBottom : SafeAreaAnchorBase
{
    protected override void ChangeAnchor()
    {
        widget.bottomAnchor.absolute += 25;
    }
}

public class SafeAreaCtrl : MonoBehaviour
{
    public static int safeValue;//安全边缘值
    public static int safeBottomValue;//安全边缘值
    public static bool isiPhonex = false;
    void Awake()
    {
        isiPhonex = false;

        UISafeAreaPanel.ShowSafeArea(false);
    }
}
