/*
 * Grid item showing one saved account name, with a delete button that tells the owning list.
 */
using UnityEngine;

public class UIItemChooseAccount : UISuperGridItemCtrl
{
    public UILabel lblAccountName;
    public UIButton btnDelete;

    [HideInInspector]
    public string accountName;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        accountName = (string)data.mDataBase;
        // Names of 13 or more characters show the first 12 plus "...", so a 15-character name
        // becomes 12 characters and an ellipsis.
        if (accountName.Length >= 13)
        {
            lblAccountName.text = accountName.Substring(0, 12) + "...";
        }
        else
        {
            lblAccountName.text = accountName;
        }
    }

    public void OnBtnDeleteClick()
    {
        if (handleObject != null)
        {
            handleObject.SendMessage("OnDeleteOneItem", this, SendMessageOptions.DontRequireReceiver);
        }

    }
}
