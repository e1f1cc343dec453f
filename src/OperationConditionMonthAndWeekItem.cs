using UnityEngine;

/// <summary>
/// One month or week gift bag row. Its progress is the gift string built by
/// OperationActivityDataCenter: bought#limit#vipExp#remaining#start#end#giftID#openLevel. The buy
/// button is on while purchases and time remain; a bought-out row shows the done mark.
/// </summary>
public class OperationConditionMonthAndWeekItem : UISuperGridItemCtrl
{
    public AwardGridCtrl gridCtrl;
    public UILabel limitLabel;
    public UIButton3 buyBtn;
    public GameObject overObj;

    private ActivityItemBean activityItemBean;
    private GiftsTemplateVO giftTemplate;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        activityItemBean = data.mDataBase as ActivityItemBean;
        if (activityItemBean == null)
        {
            return;
        }

        string[] arr = activityItemBean.progress.Split('#');
        int buyTimes = int.Parse(arr[0]);
        int limitTimes = int.Parse(arr[1]);
        long surplusTime = long.Parse(arr[3]);
        giftTemplate = GiftsTemplateVODataCenter.GetTemplateVO(int.Parse(arr[6]), false);

        gridCtrl.ShowAwards(activityItemBean.itemRewardList);
        limitLabel.text = string.Format(StormLocalization.Get("LimitBuyTimes:{0}"), limitTimes - buyTimes);
        bool canBuy = surplusTime > 0 && limitTimes - buyTimes > 0;
        buyBtn.gameObject.SetActive(limitTimes - buyTimes > 0);
        buyBtn.isEnabled = canBuy;
        overObj.SetActive(limitTimes - buyTimes <= 0);
    }

    /// <summary>
    /// Gift-mode bags are bought in game by status id; the others go through recharge with jumpTo
    /// as the charge status.
    /// </summary>
    public void OnBuyBtnClick()
    {
        if (activityItemBean == null)
        {
            return;
        }
        if (giftTemplate != null && giftTemplate.mode == (int)GiftMode.Gift)
        {
            ActivityCGMessage.CG_Resident_GiftBuy(giftTemplate.statusID);
            return;
        }
        ChargeTemplateVO chargeData = ChargeDataCenter.GetChargeTemplateVOByStatus(int.Parse(activityItemBean.jumpTo));
        if (!FunctionOpenMgr.CheckFunctionOffByGM((int)EmOpenFunctionID.SDK_Switch)
            && !FunctionOpenMgr.CheckFunctionOffByGM((int)EmOpenFunctionID.PayType))
        {
            JuheChoosePanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/JuHePanel") as JuheChoosePanel;
            panel.SetChargeTmpl(chargeData);
        }
        else
        {
            RechargeManager.GetInstance().SDKRecharge(chargeData);
        }
        DataEyeUtil.GetInstance().DataEyeRecordCharge(chargeData);
    }
}
