using UnityEngine;

/// <summary>
/// 阶段礼包 (stage gift): the gifts of the stage gift reply (GC_Show_SeckillGift_Detail_Msg) in
/// their order, each marked bought, on sale or still to come, and the activity's start and end.
/// The gift on sale (activityItemId, while isGet is 0) is bought by the charge whose status is the
/// reply's charge. Opened with a reply it shows it, opened without one it asks for it; later
/// replies refresh it.
/// </summary>
public class UIOperationSecondsKillPanel : UIPanelCtrlBase
{
    public UILabel lblStartTime;
    public UILabel lblEndTime;
    public UISuperGrid giftGrid;
    public GameObject giftItemPrefab;
    public UIButton btnBuy;

    private GC_Show_SeckillGift_Detail_Msg giftMsg;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.OperationStageGift, ShowGifts, true);
        if (obj.Length > 0)
        {
            ShowGifts(obj);
        }
        else
        {
            ActivityCGMessage.CG_Show_SeckillGift(1);
        }
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationStageGift, ShowGifts);
        base._OnClose();
    }

    private void ShowGifts(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        giftMsg = (GC_Show_SeckillGift_Detail_Msg)paras[0];
        lblStartTime.text = MUtils.GetTimeFormat(giftMsg.startTime, true, true, true, true, true, false);
        lblEndTime.text = MUtils.GetTimeFormat(giftMsg.endTime, true, true, true, true, true, false);
        giftGrid.SetInfoList(giftMsg.seckillGifList, giftItemPrefab);
        btnBuy.isEnabled = giftMsg.isGet == 0 && OperationActivityDataCenter.GetGiftInfoById(giftMsg.activityItemId) != null;
    }

    public void OnBuyClick()
    {
        ChargeDataCenter.ChooseWayToCharge(ChargeDataCenter.GetChargeTemplateVOByStatus(giftMsg.charge));
    }
}
