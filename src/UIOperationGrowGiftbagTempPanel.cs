/*
 * Shows a growth gift bag activity. It picks one entry from the activity's item list and parses
 * that entry's '#'-separated progress string into fields: bought count, limit, VIP exp, remaining
 * time, gift id and open level. These fields then configure the buy button, price icon, countdown
 * and title. OnRechargeBtnClick either buys a Gift-mode template by statusID or runs the charge
 * flow for the entry's jumpTo. Init hands the countdown this object and the method name endTimer,
 * which re-requests the activity data when time runs out.
 */
using System;
using UnityEngine;

public class UIOperationGrowGiftbagTempPanel : UIOperationActivityTemplate
{
    public AwardGridCtrl awardGridCtrl;
    public UILabel noticeText;
    public UILabel noticeText2;
    public UIButton3 buyBtn;
    public UILabel buyBtnText;
    public UIImageCtrl buyType;
    private int buyTimes = 0;
    private int limitTimes = 0;
    private string addVipExp;
    private long surplusTime = 0;
    private int giftID = 0;
    private int openLevel=0;
    private ActivityItemBean curryActivityData;
    private GiftsTemplateVO giftTemplate;

    public override void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
    {
        base.OnOpen(parentPanel, obj);
        // Without a first argument of type OperationActiviyData, the panel closes at once.
        if (obj == null || obj.Length == 0)
        {
            OnClose();
            return;
        }
        OperationActiviyData data = obj[0] as OperationActiviyData;
        if (data == null)
        {
            OnClose();
            return;
        }
        //数据初始化
        curryActivityData = null;
        if (data.activityItemDetail != null && data.activityItemDetail.activityItemBeanList != null)
        {
            string[] arr = null;
            for (int i = 0; i < data.activityItemDetail.activityItemBeanList.Count; i++)
            {
                // Field 0 is the bought count, 1 the limit, 3 the remaining time and 7 the open
                // level, so each entry needs at least eight fields. The first match wins:
                // rewardState 0, time left, and purchases left.
                arr = data.activityItemDetail.activityItemBeanList[i].progress.Split('#');
                buyTimes = int.Parse(arr[0]);
                limitTimes = int.Parse(arr[1]);
                surplusTime = long.Parse(arr[3]);
                openLevel = int.Parse(arr[7]);
                if (data.activityItemDetail.activityItemBeanList[i].rewardState == 0 && surplusTime > 0 && limitTimes - buyTimes > 0)
                {
                    curryActivityData = data.activityItemDetail.activityItemBeanList[i];
                    break;
                }
            }

            if (curryActivityData == null)
            {
                // With no open entry, the scan runs backward, so the latest entry with rewardState
                // 1 or 4 is chosen.
                for (int i = data.activityItemDetail.activityItemBeanList.Count - 1; i >= 0; i--)
                {
                    arr = data.activityItemDetail.activityItemBeanList[i].progress.Split('#');
                    buyTimes = int.Parse(arr[0]);
                    limitTimes = int.Parse(arr[1]);
                    surplusTime = long.Parse(arr[3]);
                    if (data.activityItemDetail.activityItemBeanList[i].rewardState == 1 || data.activityItemDetail.activityItemBeanList[i].rewardState == 4)
                    {
                        curryActivityData = data.activityItemDetail.activityItemBeanList[i];
                        break;
                    }
                }
            }

            if (curryActivityData == null)
            {
                // Falls back to the last entry.
                curryActivityData = data.activityItemDetail.activityItemBeanList[data.activityItemDetail.activityItemBeanList.Count - 1];
            }
            // openLevel is not read again here, so it keeps the value from the last entry the
            // first loop parsed.
            arr = curryActivityData.progress.Split('#');
            // With at least five fields the counters are re-read from the chosen entry. addVipExp
            // is kept as text.
            if (arr.Length >= 5)
            {
                buyTimes = int.Parse(arr[0]);
                limitTimes = int.Parse(arr[1]);
                addVipExp = arr[2];
                surplusTime = long.Parse(arr[3]);
                giftID = int.Parse(arr[6]);
            }
            // Init and OnRechargeBtnClick return early unless both activityData and
            // curryActivityData are set.
            activityData = data;
        }
        else
        {
            UIPopTipsManager.PopText("None activityData", true);
        }

        giftTemplate = GiftsTemplateVODataCenter.GetTemplateVO(giftID);
        // Reward mode shows the VIP exp notice, hides the price icon and centers the button text.
        if (giftTemplate != null && giftTemplate.mode == (int)GiftMode.Reward)
        {
            noticeText.text = string.Format("Add {0} Vip Exp", addVipExp);
            buyBtnText.text = StormLocalization.Get("Operation_acitivity_reward");
            noticeText.gameObject.SetActive(true);
            buyType.gameObject.SetActive(false);
            buyBtnText.transform.localPosition = Vector3.zero;
        }
        else if (giftTemplate != null)
        {
            // This branch dereferences giftTemplate, so it runs only when giftID has a template.
            noticeText.gameObject.SetActive(false);
            // The button text becomes the price, offset 40 units to the right to make room for the
            // coin icon.
            buyBtnText.text = giftTemplate.costitemNum.ToString();
            buyBtnText.transform.localPosition = new Vector3(40, 0, 0);
            buyType.gameObject.SetActive(true);
            coinTemplateVO ctmp = coinTemplateVODataCenter.GetTemplateVO(giftTemplate.coinType);
            if (buyType != null && ctmp != null)
            {
                buyType.SetImage(ctmp.piture);
            }
        }

        // The count shown is limit minus bought; for example, a limit of 5 with 2 bought shows 3.
        noticeText2.text = string.Format(StormLocalization.Get("LimitBuyTimes:{0}"), limitTimes - buyTimes);
        // The button is active only with time remaining and at least one purchase left.
        SetBuyBtnEnable(surplusTime > 0 && limitTimes - buyTimes > 0);
        Init();
    }

    void SetBuyBtnEnable(bool _enable)
    {
        if (buyBtn == null)
        {
            return;
        }
        buyBtn.enabled = _enable;
        // A disabled button also grays its sprite; a missing button makes this method a no-op.
        buyBtn.GetComponent<UISprite>().gray = !_enable;
    }

    public override void OnClose()
    {
        base.OnClose();
        // Clearing activityData makes later Init and OnRechargeBtnClick calls return early.
        activityData = null;
    }


    public override void Init()
    {
        base.Init();
        if (activityData == null || curryActivityData==null)
        {
            return;
        }

        awardGridCtrl.ShowAwards(curryActivityData.itemRewardList);

        if (countDownTimer != null)
        {
            // With no time left, the countdown gets no target object and an empty callback name,
            // so endTimer is not named.
            countDownTimer.StartCountDown(surplusTime, surplusTime > 0 ? gameObject : null, surplusTime > 0 ? "endTimer" : string.Empty,
                UICountDownTimer.TimerType.SystemTime);
        }

        if (titleLabel != null)
        {
            // The title text comes from the key formed by activityName plus "_02", formatted with
            // openLevel.
            titleLabel.text = string.Format(StormLocalization.Get(activityData.activityListData.activityName + "_02"), openLevel);
        }
    }

    void endTimer()
    {
        // activityId -1 requests the resident activity by type. Any other id requests its details,
        // and exchange-mode activities also get a red point update with 0.
        if (activityData.activityListData.activityId == -1)
        {
            ActivityCGMessage.CG_Resident_Activity(activityData.activityListData.activityType);
        }
        else
        {
            ActivityCGMessage.CG_Show_ActivityDetail(activityData.activityListData.activityId);
            if (activityData.activityListData.modelType == (int)EmActivityModeStyle.EachActivityExchange)
            {
                RedPointManager.GetInstance().OperationActiviyModeExchange(activityData.activityListData.activityId, 0);
            }
        }
    }

    public void OnRechargeBtnClick()
    {
        if (activityData == null || curryActivityData == null)
        {
            return;
        }
        // Gift mode buys by statusID and skips the charge flow and the DataEye record.
        if (giftTemplate != null && giftTemplate.mode == (int)GiftMode.Gift)
        {
            ActivityCGMessage.CG_Resident_GiftBuy(giftTemplate.statusID);
            return;
        }
        // jumpTo is parsed as an integer charge status.
        ChargeTemplateVO chargeData = ChargeDataCenter.GetChargeTemplateVOByStatus(int.Parse(curryActivityData.jumpTo));
        // The chooser panel opens only when neither SDK_Switch nor PayType is reported off by GM;
        // otherwise SDKRecharge is called directly.
        if (!FunctionOpenMgr.CheckFunctionOffByGM((int)EmOpenFunctionID.SDK_Switch))
        {
            if (!FunctionOpenMgr.CheckFunctionOffByGM((int)EmOpenFunctionID.PayType))
            {
                JuheChoosePanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/JuHePanel") as JuheChoosePanel;
                panel.SetChargeTmpl(chargeData);
            }
            else
            {
                RechargeManager.GetInstance().SDKRecharge(chargeData);
            }
        }
        else
        {
            RechargeManager.GetInstance().SDKRecharge(chargeData);
        }

        // Every non-Gift click records the charge, whichever payment path ran.
        DataEyeUtil.GetInstance().DataEyeRecordCharge(chargeData);
    }
}
