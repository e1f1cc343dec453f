using UnityEngine;

/// <summary>
/// A gift of the stage gift panel: its place in the list, and whether it is bought (it comes before
/// the gift on sale, or it is that gift and isGet is 1) or on sale.
/// </summary>
public class UIOperationSecondsKillItem : UISuperGridItemCtrl
{
    public UILabel lblIndex;
    public GameObject boughtMark;
    public GameObject onSaleMark;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        SeckillGiftInfo gift = (SeckillGiftInfo)data.mDataBase;
        GC_Show_SeckillGift_Detail_Msg msg = OperationActivityDataCenter.seckillGiftMsg;
        int index = OperationActivityDataCenter.GetSecKillIndexById(gift.id);
        int onSale = OperationActivityDataCenter.GetSecKillIndexById(msg.activityItemId);
        lblIndex.text = (index + 1).ToString();
        boughtMark.SetActive(index < onSale || (index == onSale && msg.isGet == 1));
        onSaleMark.SetActive(index == onSale && msg.isGet == 0);
    }
}
