using UnityEngine;

/// <summary>
/// Row of a UIScrollPickerCtrl. Subclasses override SetInfo to show the row's data; isSelected is
/// true while the row sits in the picker's centre.
/// </summary>
public class UIScrollPickerItemCtrlBase : MonoBehaviour
{
    [HideInInspector]
    public UIScrollPickerItemInfo info;

    [HideInInspector]
    public bool isSelected;

    public virtual void SetInfo(UIScrollPickerItemInfo dataInfo)
    {
        info = dataInfo;
    }

    public virtual void SetSelected(bool selected)
    {
        isSelected = selected;
    }
}
