/*
 * Shows one scroll-picker entry by casting its data to string and putting it in the label; data of
 * any other type throws InvalidCastException.
 */
using UnityEngine;

public class UITeamFightingCreateItemCtrl : UIScrollPickerItemCtrlBase
{
    public UILabel lblContent;

    public override void SetInfo(UIScrollPickerItemInfo dataInfo)
    {
        base.SetInfo(dataInfo);
        string content = (string)dataInfo.mDataBase;

        lblContent.text = content;
    }
}
