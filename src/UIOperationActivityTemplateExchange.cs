/*
 * Shows an exchange activity as a grid in which each entry pairs an ExchangeActivityItemBean with
 * the activity's ActivityList. OnOpen checks and stores the OperationActiviyData given first. Init
 * starts the countdown to the exchange's end and calls RefreshGrid. RefreshGrid wraps every item,
 * sorts those with exchanges left ahead of the rest, and fills or clears the grid.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Row data for the exchange grid; each item carries the activity list so a row has its activity
/// context.
/// </summary>
public class OperationExchange
{
    public ExchangeActivityItemBean exchangeActivityItemBean;
    public ActivityList activityList;
}

public class UIOperationActivityTemplateExchange : UIOperationActivityTemplate
{
    public UISuperGrid conditionGrid;
    public GameObject conditionPerfab;

    public override void OnOpen(UIPanelCtrlBase parentPanel,params object[] obj)
    {
        base.OnOpen(parentPanel,obj);

        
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
        
        long endTime = activityData.activityExchangeDetail.endTime - SystemDataCenter.GetServerTime();
        countDownTimer.StartCountDown(endTime, gameObject, "endTimer", UICountDownTimer.TimerType.SystemTime);
        countDownTimer.SetShowTimeFunc(ShowTimeLabel);

        RefreshGrid();
    }

    private void RefreshGrid()
    {
        List<ExchangeActivityItemBean> exchangeActivityItem = activityData.activityExchangeDetail.exchangeActivityItemList;

        List<OperationExchange> data = new List<OperationExchange>();

        foreach (ExchangeActivityItemBean exitem in exchangeActivityItem)
        {
            OperationExchange memb = new OperationExchange();

            memb.exchangeActivityItemBean = exitem;
            memb.activityList = activityData.activityListData;
            data.Add(memb);
        }
        data.Sort(SortExchangeDataItem);

        // An empty item list clears the grid instead of passing an empty list to SetInfoList.
        if (data.Count <= 0)
        {
            conditionGrid.ClearObjList();
        }
        else
        {
            conditionGrid.SetInfoList<OperationExchange>(data, conditionPerfab);
        }
    }


    private void endTimer()
    {

    }

    /// <summary>
    /// Places items with at least one exchange left (canExchangeTimes minus getExchangeTimes &gt;=
    /// 1) before exhausted ones; negating the bool comparison puts true first. Items in the same
    /// group compare equal, and List.Sort is not stable, so their relative order may change.
    /// </summary>
    private int SortExchangeDataItem(OperationExchange left, OperationExchange right)
    {
        bool b1 = (left.exchangeActivityItemBean.canExchangeTimes - left.exchangeActivityItemBean.getExchangeTimes) >= 1;
        bool b2 =(right.exchangeActivityItemBean.canExchangeTimes-right.exchangeActivityItemBean.getExchangeTimes)>=1;
        return -b1.CompareTo(b2);
    }

}
