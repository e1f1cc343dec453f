/*
 * Runs a two-tier paid reward panel fed by server messages through DynamicDataCenter. Opening
 * registers RefreshData for the show info and RefreshBuyState for purchase results. It requests
 * the show info at once and schedules the same request for the next server midnight; closing stops
 * the effect and drops the timer key and both callbacks. RefreshData keeps the latest message in
 * showMsg, which the purchase, countdown and click handlers all read, and RefreshBuyState writes
 * the new purchase count back into it. A countdown started from lastTime keeps the buy buttons
 * disabled until TimeToBuyRefresh runs.
 */
using System;
using UnityEngine;
using FengBao.View;

public class UIOperationActivityHugeAwardArrive : UIPanelCtrlBase
{
    public UICountDownTimer activityCountTimer;
    public UIButton3 firstBuyBtn;
    public UIButton3 secondBuyBtn;
    public GameObject leftMark;
    public GameObject rightMark;
    public UILabel lblBuyPrice;
    public UILabel lblShowTip;
    public UIParticleEffect secondEffect;
    public AwardGridCtrl awardGrid;

    public GameObject showAwardObj;
    public AwardGridCtrl showAwardGrid;
    public GameObject secondItemBuyMark;

    /// <summary>
    /// Charge tier looked up from the message's rechargeId. OnBuyBtnClick charges through it, and
    /// the price labels read its chargeRmb, showing 0 when it is null.
    /// </summary>
    ChargeTemplateVO chargeVO;
    GC_Show_Favorable_Data_Msg showMsg;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        showAwardObj.SetActive(false);
        DynamicDataCenter.RequestData(EmDataType.HugeAwardArrive_ShowInfo, RefreshData, true);
        DynamicDataCenter.RequestData(EmDataType.HugeAwardArrive_Buy, RefreshBuyState, true);
        RequestFromServer(0, string.Empty);
        TimeToRefreshShowAward();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // １．关闭时关掉特效
        // ２．去掉定时器中的协议请求
        // ３．去除动态数据中心回调
        PlaySecondAwardEffect(0);
        ServerTimer.RemoveExecuteTimeKey("HugeAwardArriveRefresh");
        DynamicDataCenter.RemoveCallBack(EmDataType.HugeAwardArrive_ShowInfo, RefreshData);
        DynamicDataCenter.RemoveCallBack(EmDataType.HugeAwardArrive_Buy, RefreshBuyState);
    }

    void RefreshData(params object[] paras)
    {
        if (paras.Length < 1)
        {
            return;
        }
        showMsg = paras[0] as GC_Show_Favorable_Data_Msg;
        ///第一档按钮状态如果现在处于第一个奖励模式而且没有倒计时，则显示可点击状态，否则不显示
        ///第二档按钮状态如果现在处于第二个奖励模式而且没有倒计时，则显示可点击，否则不显示
        firstBuyBtn.isEnabled = showMsg.buyNum == 0 && showMsg.lastTime < 0;
        // buyNum counts the tiers bought: 0 enables only the first button and 1 only the second. A
        // non-negative lastTime keeps both disabled until the countdown ends.
        secondBuyBtn.isEnabled = showMsg.buyNum == 1 && showMsg.lastTime < 0;
        ///第二档物品的quickbuy显示
        secondItemBuyMark.SetActive(showMsg.buyNum > 1);

        awardGrid.ShowAwards(showMsg.list1, false);
        ///描述
        lblShowTip.text = showMsg.desc;

        ///购买前显示的特效和价格标签
        leftMark.SetActive(false);
        rightMark.SetActive(false);

        ///取对应充值档位的价格
        chargeVO = ChargeDataCenter.GetChargeTemplateVOByStatus(showMsg.rechargeId);
        
        // Even day values show both marks and the real price; odd values show only the right mark
        // and a question mark in place of the price.
        if (showMsg.day % 2 == 0)
        {
            leftMark.SetActive(true);
            rightMark.SetActive(true);
            float v = chargeVO == null ? 0 : chargeVO.chargeRmb;
            lblBuyPrice.text = string.Format(StormLocalization.Get("NormalCharge{0}Money"), v);
        }
        else 
        {
            //奇数档位购买前显示为问号
            rightMark.SetActive(true);
            lblBuyPrice.text = string.Format(StormLocalization.Get("NormalCharge{0}Money"), "?");
        }

        // Hands this object and the name TimeToBuyRefresh to the countdown; that method re-enables
        // the buttons by buyNum alone.
        activityCountTimer.StartCountDown(showMsg.lastTime, base.gameObject, "TimeToBuyRefresh");
    }

    void RefreshBuyState(params object[] paras)
    {
        if (paras.Length < 1)
        {
            return;
        }
        ///通过购买次数知道点击了哪个按钮，然后用顾客刷新界面（避免再请求一次协议）
        GC_Buy_Favorable_Item_Msg msg = paras[0] as GC_Buy_Favorable_Item_Msg;
        ///加到奖励面板显示购买奖励
        CommonRewardPanel.Clear();
        if (showMsg != null)
        {
            // buyNum 1 lists list1 in the reward panel, 2 lists list1 and list2 together, and any
            // other value shows an empty list.
            if (msg.buyNum == 1) 
            {
                for (int i = 0; i < showMsg.list1.Count; i++)
                {
                    CommonRewardPanel.NewItem(showMsg.list1[i]);
                }
            }
            else if(msg.buyNum == 2)
            {
                for (int i = 0; i < showMsg.list1.Count; i++)
                {
                    CommonRewardPanel.NewItem(showMsg.list1[i]);
                }
                for (int i = 0; i < showMsg.list2.Count; i++)
                {
                    CommonRewardPanel.NewItem(showMsg.list2[i]);
                }
            }
        }
        CommonRewardPanel.ShowList();
        
        // Stored in showMsg so TimeToBuyRefresh and the click handlers see the new purchase count
        // without another request.
        showMsg.buyNum = msg.buyNum;///先记录下已购买状态
        //购买后截掉购买标记
        rightMark.SetActive(msg.buyNum == 0);//只有已买第一档或购买第一档后第二档购买标记才会消失
        firstBuyBtn.isEnabled = msg.buyNum == 0;//若已买第一档则第一档置灰，倒计时功能还
        secondBuyBtn.isEnabled = msg.buyNum == 1;//若已买第一档则第二档置亮，倒计时功能还，若购买完第二档则第二档置灰

        ///控制特效播放第一档播放特效，第二档停止
        secondItemBuyMark.SetActive(msg.buyNum > 1);
        PlaySecondAwardEffect(msg.buyNum);

    }

    //刷新显示时间
    void TimeToRefreshShowAward()
    {
        try
        {
            DateTime serverTime = SystemDataCenter.GetServerDateTime();
            // Example: at 15:30 server time this is today 00:00, which is earlier, so it moves to
            // tomorrow 00:00; at exactly midnight it stays today.
            DateTime refreshTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, 0, 0, 0);///零点刷新
            if (serverTime > refreshTime)
            {
                // 10000 ticks per millisecond times 1000 * 60 * 60 * 24 is 864,000,000,000 ticks,
                // which is one day.
                refreshTime = new DateTime(refreshTime.Ticks + (long)1 * 10000 * 1000 * 60 * 60 * 24);//第二天零点
            }
            // _OnClose removes this same key; RequestFromServer is registered here to ask for the
            // show info again at that time.
            ServerTimer.AddExecuteTimeList("HugeAwardArriveRefresh", RequestFromServer, refreshTime, 0, true);
        }
        catch (Exception e)
        {
            Debug.LogError("HugeAwardArriveRefresh Time Error:" + e.ToString());
        }
        
    }

    void RequestFromServer(double time, string key)
    {
        // Sends the request only when time is 0; _OnOpen calls it with 0.
        if (time == 0)
        {
            ActivityCGMessage.CG_Show_Favorable_Data();
        }
    }

    //刷新价格时间
    void TimeToBuyRefresh()
    {
        // Unlike RefreshData, this ignores lastTime and enables the buttons by buyNum alone.
        if (showMsg != null)
        {
            firstBuyBtn.isEnabled = showMsg.buyNum == 0;
            secondBuyBtn.isEnabled = showMsg.buyNum == 1;
            rightMark.SetActive(showMsg.buyNum == 0);
            PlaySecondAwardEffect(showMsg.buyNum);
        }
        // Clears the left mark and always shows the real price, replacing the question mark set on
        // odd days.
        leftMark.SetActive(false);
        float v = chargeVO == null ? 0 : chargeVO.chargeRmb;
        lblBuyPrice.text = string.Format(StormLocalization.Get("NormalCharge{0}Money"),v);
    }

    void PlaySecondAwardEffect(int num)
    {
        // Only buyNum 1 (first tier bought, second still open) plays the effect; _OnClose passes 0
        // to stop it.
        if(num == 1)
        {
            secondEffect.Play();
        }
        else
        {
            secondEffect.Stop(false);
        }
    }

    #region 按钮点击

    public void OnHelpBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("HugeAwardArrive_Help"));
    }

    public void OnSecondAwardBtnClick()
    {
        // The second tier's rewards can be previewed only after the first tier is bought and the
        // countdown is no longer running.
        if(showMsg.buyNum == 0 || showMsg.lastTime > 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HugeAwardArrive_SecondCanShow"));
            return;
        }
        showAwardObj.SetActive(true);
        if (showMsg != null)
        {
            showAwardGrid.ShowAwards(showMsg.list2, false);
        }
    }

    public void OnCloseShowAwardClick()
    {
        showAwardObj.SetActive(false);
    }

    public void OnBuyBtnClick()
    {
        if(chargeVO != null)
        {
            // Uses the tier looked up in the latest RefreshData.
            ChargeDataCenter.ChooseWayToCharge(chargeVO);
        }
        else
        {
            Debug.LogError("chargeVO is null");
        }
    }

    #endregion
}
