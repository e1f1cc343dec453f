using UnityEngine;

/// <summary>
/// One tab button. Select shows the selected or the normal look; a click goes to the tab control
/// that owns the cell, or, for a bar that only numbers its cells (UIBagBottomTabCtr), upwards as
/// OnCellClicked(index).
/// </summary>
public class UITabCellCtrl : MonoBehaviour
{
    [HideInInspector]
    public int index;

    /// <summary>The shop or page this cell stands for, read through UITabCtrl.GetCellStringIndex.</summary>
    public EmTabIndices stringIndex;

    public GameObject selectedObj;
    public GameObject normalObj;

    [HideInInspector]
    public UITabCtrl tabCtrl;

    [HideInInspector]
    public bool isSelected;

    public virtual void Select(bool select)
    {
        isSelected = select;
        if (selectedObj != null)
        {
            selectedObj.SetActive(select);
        }
        if (normalObj != null)
        {
            normalObj.SetActive(!select);
        }
    }

    public void OnClick()
    {
        if (tabCtrl != null)
        {
            tabCtrl.OnCellClicked(index);
        }
        else
        {
            SendMessageUpwards("OnCellClicked", index, SendMessageOptions.DontRequireReceiver);
        }
    }
}
