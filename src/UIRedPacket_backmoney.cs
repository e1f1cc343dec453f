/*
 * Runs the recharge-rebate activity panel. On open it hides every day cell, registers
 * Get_recharge_gift_data_msg for the gift data type and sends the data request. The reply fills
 * the description, a countdown to the activity end, the current day, each cell's state and amount,
 * and the total of all amounts. The callback is removed on close.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 活动 - 充值返钻石
/// </summary>
public class UIRedPacket_backmoney : UIPanelCtrlBase
{
    public UIScrollView scrollview;
    public UIGrid grid;
    public List<SingleDayPacket> AlldayList = new List<SingleDayPacket>();
    public UICountDownTimer timeLabel;
    public UILabel leftTimeLabel;
    public UILabel tipsLabel;
    public UILabel currentdayLabel;
    public UILabel rewardLabel;

    private int currentDayNum;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        //全部礼物图标置为不可见
        for (int i = 0; i < AlldayList.Count; i++)
        {
            AlldayList[i].gameObject.SetActive(false);
        }
        ////申请数据
        DynamicDataCenter.RequestData(
            EmDataType.GET_RECHARGE_GIFT_DATA_Msg,
            Get_recharge_gift_data_msg, true);
        ActivityCGMessage.CG_GET_RECHARGE_GIFT_DATA(true);
    }

    //对申请下来的数据进行解析显示
    void Get_recharge_gift_data_msg(params object[] paras)
    {
        if (paras == null || paras.Length == 0) return;
        GC_GET_RECHARGE_GIFT_DATA_Msg vo = paras[0] as GC_GET_RECHARGE_GIFT_DATA_Msg;
        tipsLabel.text = StormLocalization.Get(vo.desc);
        vo.beanList.Sort(BeanSortByDay);
        currentDayNum = vo.afterDay;
        // lastTime is in seconds and is multiplied by 1000 for the millisecond countdown; at zero
        // or below, the label is set to zero days and 00:00:00.
        if (vo.lastTime > 0)
        {
            timeLabel.gameObject.SetActive(true);
            timeLabel.StartCountDown(vo.lastTime * 1000, this.gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
            timeLabel.SetShowTimeFunc(ShowTimeLabel);
        }
        else
        {
            timeLabel.gameObject.SetActive(false);
            leftTimeLabel.text = string.Format("{0}{4} {1:00}:{2:00}:{3:00}", 0, 0, 0, 0, StormLocalization.Get("Id_General_Day"));
        }
        currentdayLabel.text = string.Format(StormLocalization.Get("SignIn_XthDay"), StormLocalization.Get("Id_General_" + currentDayNum));
        // The day label uses afterDay as received, and only afterwards is 0 raised to 1, so on day
        // zero the first cell still counts as reached.
        if (currentDayNum == 0)
        {
            currentDayNum = 1;
        }

        // Only the first vo.day cells show, and cells below currentDayNum are marked reached. With
        // day 7 and afterDay 3, cells 0 to 6 show and cells 0 to 2 are reached.
        for (int i = 0; i < AlldayList.Count; i++)
        {
            SingleDayPacket thisOne = AlldayList[i];
            if (i < vo.day)
            {
                thisOne.gameObject.SetActive(true);
                thisOne.SetNormalView(i < currentDayNum);
            }
            else
            {
                thisOne.gameObject.SetActive(false);
            }
        }
        int totalNum = 0;
        // Bean days are 1-based indexes into AlldayList. Only days up to the current one get their
        // amount shown, but every bean adds to the total.
        foreach (RechargeGiftbean bean in vo.beanList)
        {
            if (bean.day <= currentDayNum)
            {
                AlldayList[bean.day - 1].SetSpecialView(bean.diamond);
            }

            totalNum += bean.diamond;
        }
        rewardLabel.text = totalNum.ToString();
        scrollview.ResetPosition();
        grid.Reposition();
    }

    /// <summary>
    /// 剩余时间
    /// </summary>
    /// <param name="time">ms</param>
    public void ShowTimeLabel(long time, UILabel timeLabel)
    {
        // Splits milliseconds into days, hours, minutes and seconds; for example, 90,061,000 ms
        // shows as 1 day 01:01:01.
        long day = time / 86400000L;
        long hour = (time % 86400000L) / 3600000;
        long minute = (time % 3600000L) / 60000;
        long second = (time % 60000L) / 1000;
        leftTimeLabel.text = string.Format("{0}{4} {1:00}:{2:00}:{3:00}", day, hour, minute, second, StormLocalization.Get("Id_General_Day"));
    }

    int BeanSortByDay(RechargeGiftbean x, RechargeGiftbean y)
    {
        return x.day - y.day;
    }

    void TimeOver()
    {
        leftTimeLabel.text = string.Format("{0}{4} {1:00}:{2:00}:{3:00}", 0, 0, 0, 0, StormLocalization.Get("Id_General_Day"));
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_RECHARGE_GIFT_DATA_Msg, Get_recharge_gift_data_msg);
    }
}
