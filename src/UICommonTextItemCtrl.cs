/*
 * Grid cell that shows its item data as text and sets its height to the label height plus 10.
 */
using UnityEngine;

public class UICommonTextItemCtrl : UISuperGridItemCtrl
{
    public UILabel lblText;
    private string showText = null;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The cast throws if mDataBase holds anything other than a string or null.
        showText = (string)data.mDataBase;
        lblText.text = showText;
        cellHeight = lblText.height + 10;
    }
}
