/*
 * Shows a common operation activity. OperationCondition pairs each activity item with its list
 * data and defines the order of items. UIOperationActivityTemplateCommon fills the shared fields,
 * runs the end-time countdown, adds a settlement countdown for activities of type 315, and fills
 * the condition grid. OnOpen stores the activity data and calls Init; missing or wrong data closes
 * the view instead, and OnClose clears activityData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using FengBao.View;

public class OperationCondition : IComparable
{
    public ActivityItemBean activityItemBean;

    public ActivityList activityList;

    /// <summary>
    /// Items with rewardState 1 sort first, equal states sort by activityItemId, and the other
    /// states ascend, so states 2, 1, 0 sort as 1, 0, 2. A null or non-OperationCondition argument
    /// puts this item after it.
    /// </summary>
    public int CompareTo(object obj)
    {
        OperationCondition condition = obj as OperationCondition;
        if (condition == null)
        {
            return 1;
        }
        if (activityItemBean.rewardState == condition.activityItemBean.rewardState)
        {
            return activityItemBean.activityItemId.CompareTo(condition.activityItemBean.activityItemId);
        }
        else if (activityItemBean.rewardState == 1)
        {
            return -1;
        }
        else if (condition.activityItemBean.rewardState == 1)
        {
            return 1;
        }
        else
        {
            return activityItemBean.rewardState.CompareTo(condition.activityItemBean.rewardState);
        }
    }
}


public class UIOperationActivityTemplateCommon : UIOperationActivityTemplate
{
    public UISuperGrid conditionGrid;
    public GameObject conditionPerfab;
    public GameObject conditionPrefabWithProgressbar;

    public GameObject settleGroup;
    public UICountDownTimer arenaSettleTimer;

    public override void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
    {
        base.OnOpen(parentPanel, obj);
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

        activityData = data;
        Init();
    }

    public override void OnClose()
    {
        base.OnClose();
        activityData = null;
    }

    public override void Init()
    {
        base.Init();
        // Remaining time is endTime minus the current server time; ShowTimeLabel formats both
        // countdowns.
        long leftTime = activityData.activityItemDetail.endTime - SystemDataCenter.GetServerTime();
        countDownTimer.StartCountDown(leftTime, base.gameObject, "endTimer");
        countDownTimer.SetShowTimeFunc(ShowTimeLabel);

        if (activityData.activityListData.type == 315)
        {
            DateTime lastDay;
            // Settlement falls on the end day at settlementTime1 hours only when the end hour is
            // strictly later. With settlementTime1 21, ending at 22:00 settles that day at 21:00,
            // while ending at 21:30 or 10:00 settles the day before at 21:00.
            if (MUtils.GetDateTimeByJAVALong(activityData.activityItemDetail.endTime).Hour > StaticDataCenter.GetConstVO().settlementTime1)
            {
                lastDay = MUtils.GetDateTimeByJAVALong(activityData.activityItemDetail.endTime).Date.AddHours(StaticDataCenter.GetConstVO().settlementTime1);
            }
            else
            {
                lastDay = MUtils.GetDateTimeByJAVALong(activityData.activityItemDetail.endTime).AddDays(-1).Date.AddHours(StaticDataCenter.GetConstVO().settlementTime1);
            }
            long timeLeft;
            // A settlement time already past gives 0 rather than a negative countdown.
            if (lastDay > SystemDataCenter.GetRemoteServerDateTime())
            {
                timeLeft = (long)(lastDay - SystemDataCenter.GetRemoteServerDateTime()).TotalMilliseconds;
            }
            else
            {
                timeLeft = 0;
            }

            settleGroup.SetActive(true);
            arenaSettleTimer.StartCountDown(timeLeft, base.gameObject, "endTimer");
            arenaSettleTimer.SetShowTimeFunc(ShowTimeLabel);
        }
        else
        {
            settleGroup.SetActive(false);
        }
        RefreshGrid();
    }

    private void RefreshGrid()
    {
        List<ActivityItemBean> itemBeanList = activityData.activityItemDetail.activityItemBeanList;
        List<OperationCondition> itemList = new List<OperationCondition>();
        foreach (ActivityItemBean item in itemBeanList)
        {
            OperationCondition condition = new OperationCondition();
            condition.activityItemBean = item;
            condition.activityList = activityData.activityListData;
            itemList.Add(condition);
        }
        // Orders the items with OperationCondition.CompareTo.
        itemList.Sort();
        if (itemList.Count > 0)
        {
            // The grid is cleared only when there are items; an empty list goes straight to
            // SetInfoList.
            conditionGrid.ClearObjList(true);
        }
        // CommonWithProgressBar uses the progress-bar prefab; every other model type uses the
        // plain one.
        if (activityData.activityListData.modelType != (int)ActivtyTemplateType.CommonWithProgressBar)
        {
            conditionGrid.SetInfoList(itemList, conditionPerfab, false, true);
        }
        else
        {
            conditionGrid.SetInfoList(itemList, conditionPrefabWithProgressbar, false, true);
        }
    }

    private void endTimer()
    {
    }
}
