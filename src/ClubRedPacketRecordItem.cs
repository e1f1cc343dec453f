using UnityEngine;

/// <summary>
/// One of the player's recent picks on the club red packet panel: whose packet it was and what it
/// gave.
/// </summary>
public class ClubRedPacketRecordItem : UISuperGridItemCtrl
{
    public UILabel lblRoleName;
    public UIIconCtrl iconCtrl;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        MyGiftInfoBean record = data.mDataBase as MyGiftInfoBean;
        lblRoleName.text = record.giftRoleName;
        iconCtrl.SetInfo(record.itemId, record.itemType, record.itemCount);
    }
}
