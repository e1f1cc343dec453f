/*
 * Runs the chat panel. On open it asks for the world red-packet request time; when that arrives,
 * it schedules repeating server timers that poll the server time and the daily free world-chat
 * count. It also opens the horn tab, decides whether the forum button shows, and handles the forum
 * and feedback buttons. isInOnOpen suppresses SetUseHornOpen while base._OnOpen and the data
 * request run, so the tab is opened afterwards.
 */
using System;
using UnityEngine;

public class UITalkPanel : UIPanelCtrlBase
{
    public UseHornSlideTab useHornTab;

    public GameObject bbsObj;     // 论坛
    public GameObject bugObj;     // 帮助反馈

    private bool isInOnOpen;

    protected override void _OnOpen(params object[] obj)
    {
        // SetUseHornOpen does nothing while this is true. The explicit call after the flag is
        // cleared is what opens the tab during _OnOpen.
        isInOnOpen = true;
        base._OnOpen();

        DynamicDataCenter.RequestData(EmDataType.worldRedPacketRequestTime, RequestTimeEvent);
        isInOnOpen = false;

        SetUseHornOpen();
        CheckBtnOpen();
    }

    /// <summary>
    /// 设置心跳周期
    /// </summary>
    public void RequestTimeEvent(params object[] paras)
    {
        // 查询世界发送的消息-移除心跳事件
        ServerTimer.RemoveExecuteTimeKey("RequestWorldRedPacketMessage");
        // 查询世界剩余的红包-移除心跳事件
        ServerTimer.RemoveExecuteTimeKey("RequestWorldRedPacketData");
        // 查询世界发送的消息-添加心跳事件
        ServerTimer.AddExecuteTimeList("RequestWorldRedPacketMessage", RequestWorldRedPacketSendHeartBeat, SystemDataCenter.worldRedPacketRequestTime, 20d, false);
        // 查询世界剩余的红包-添加心跳事件, 延迟一分钟，避免与查询世界发送的消息同时查询
        ServerTimer.AddExecuteTimeList("RequestWorldRedPacketData", RequestWorldRedPacketSendHeartBeat, SystemDataCenter.worldRedPacketRequestTime.AddMinutes(1), StaticDataCenter.GetConstVO().chargefeeintervaltime / 1000, false);
        
        // 世界发言 - 查询免费次数
        DateTime nowTime = SystemDataCenter.GetServerDateTime();
        // Today's 05:00 on the server clock anchors the free-times timer, which repeats every
        // 86400, one day in seconds.
        DateTime resetTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 5,0,0);

        // Each key is removed before it is added, here and above. Repeated RequestTimeEvent calls
        // therefore leave one timer per key instead of stacking them.
        ServerTimer.RemoveExecuteTimeKey("RequestWorldOutFreeTimes");
        ServerTimer.AddExecuteTimeList("RequestWorldOutFreeTimes", RequestWorldOutFreeTimes, resetTime, 86400, false);
    }

    /// <summary>
    /// 世界消息 请求服务器线程时间
    /// </summary>
    private void RequestWorldRedPacketSendHeartBeat(double time, string key)
    {
        // Both red-packet heartbeats route here, and each tick only requests the server time.
        SystemCGMessage.CG_Sys_GetTime(true);
    }

    private void RequestWorldOutFreeTimes(double time, string key)
    {
        BroadcastCGMessage.CG_Get_FreeTime(true);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        // Only the data callback is removed here; useHornTab gets its own OnClose.
        DynamicDataCenter.RemoveCallBack(EmDataType.worldRedPacketRequestTime, RequestTimeEvent);

        useHornTab.OnClose();
    }

    /// <summary>
    /// 履行系统开放条件
    /// </summary>
    public void SetUseHornOpen(params object[] paras)
    {
        // Outside _OnOpen this opens the horn tab directly. During _OnOpen, calls are ignored
        // until the flag is cleared.
        if (isInOnOpen == false)
            useHornTab.OnOpen();
    }

    /// <summary>
    /// 根据渠道是否使用SDK
    /// </summary>
    public void CheckBtnOpen()
    {
        // 使用SDK
        if (PlatformManager.IsAllInOneSDK())
        {
            // 是否支持账号中心
            if (PlatformManager.IsSupportUserCenter())
            {
                // 是否开启
                if (FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.BBSBtn))
                {
                    // The forum button shows only when the BBS function is not switched off by GM, and
                    // under the all-in-one SDK it also needs user-center support. The feedback
                    // button always shows.
                    bbsObj.SetActive(false);
                }
                else
                {
                    bbsObj.SetActive(true);
                }
            }
            else
            {
                bbsObj.SetActive(false);
            }
        }
        else
        {
            // 是否开启
            if (FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.BBSBtn))
            {
                bbsObj.SetActive(false);
            }
            else
            {
                bbsObj.SetActive(true);
            }
        }

        bugObj.SetActive(true);
    }
    /////////////////////////////////////////////  点击事件 ///////////////////////////////////////////////
    #region 点击事件
    /// <summary>
    /// 点击反馈按钮
    /// </summary>
    public void OnBugBtnClick()
    {
        // Falls back to opening the bug-report address when the platform feedback screen reports
        // it could not open.
        if (!PlatformManager.OpenCustomerFeedback())
        {
            Application.OpenURL(SetUpInfoManager.GetInstance().GetBugReportAddress());
        }
    }
    /// <summary>
    /// 点击论坛按钮
    /// </summary>
    public void OnBBSBtnClick()
    {
        // The forum address comes from the localization table, so each language can point to a
        // different one.
        string str = StormLocalization.Get("Setting_BBS_address");
        Application.OpenURL(str);
    }
    #endregion
}
