using System;
using UnityEngine;

/// <summary>
/// Row of a UICollapsibleListCtrl: a title bar of titleBarHeight and a content part of
/// contentHeight below it, shown only while the row is expanded. Subclasses fill the row in
/// SetData and set contentHeight to what they laid out.
/// </summary>
public class UICollapsibleListItemCtrlBase : MonoBehaviour
{
    public float titleBarHeight = 60f;
    public int contentHeight;

    /// <summary>The part shown only while expanded.</summary>
    public GameObject content;

    /// <summary>The title bar's widget, which tells whether the row is on screen.</summary>
    public UIWidget widget;

    [HideInInspector]
    public int myIndex;

    [HideInInspector]
    public bool isCollapsed = true;

    [HideInInspector]
    public UICollapsibleListCtrl listCtrl;

    public virtual void SetData(int itemIndex, object userData)
    {
        myIndex = itemIndex;
    }

    public float height
    {
        get { return isCollapsed ? titleBarHeight : titleBarHeight + contentHeight; }
    }

    /// <summary>Wired to the title bar's click.</summary>
    public void OnTitleBarClick()
    {
        if (listCtrl != null)
        {
            listCtrl.OnItemClicked(this);
        }
    }

    /// <summary>Expands a collapsed row and collapses an expanded one.</summary>
    public void ClickTitleBar()
    {
        SetCollapsed(!isCollapsed);
    }

    /// <summary>Collapses the row, then calls onHidden (may be null).</summary>
    public void HideClick(Action onHidden)
    {
        SetCollapsed(true);
        if (onHidden != null)
        {
            onHidden();
        }
    }

    public void SetCollapsed(bool collapsed)
    {
        isCollapsed = collapsed;
        if (content != null)
        {
            content.SetActive(!collapsed);
        }
        if (listCtrl != null)
        {
            listCtrl.Reposition();
        }
    }
}
