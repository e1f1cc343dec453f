/*
 * Hosts the operation activity screen: a grid of activities and one detail template at a time.
 * Opening registers handlers for detail and reward data and closes every template. It also asks
 * for the arena ranking detail when that activity exists, and asks for the activity box. The
 * activity list callback is registered on resume and removed on pause; when it fires, the grid is
 * rebuilt and its first entry selected. Detail data, from the server or from static data, is
 * routed by model type to one template, and each opener closes all the others first. Closing
 * removes the callbacks and publishes the red point state.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using FengBao.View;
using System.Linq;
using UnityEngine;

public class UIOperationActivityPanel : UIPanelCtrlBase
{

    public UISuperGrid activityItemGrid;
    public GameObject activityItemPerfab;

    private GridAdapter activityGridAdapter;


    public UIOperationActivityTemplate activityCommon;
    public UIOperationActivityTemplate activityDaily;
    public UIOperationActivityTemplate activityShop;
    public UIOperationActivityTemplate activityJump;
    public UIOperationActivityTemplate activityDailyRecharge;
    public UIOperationActivityTemplate activityGrowUpGiftBag;
    public UIOperationActivityTemplate activityMonthAndWeekGiftBag;

    UIOperationItem preOItem = null;

    /// <summary>
    /// Set in _OnOpen and cleared in _OnClose, so it is null whenever the panel is closed.
    /// </summary>
    public static UIOperationActivityPanel instance;


    private void Test()
    {
        OperationActivityDataCenter.Test();

        List<OperationActiviyData> list = OperationActivityDataCenter.GetOperationActivityListShowInPanel();
        RefreshGrid(list);
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        instance = this;
        // The adapter is added once and reused across openings; Init still runs each time with the
        // grid and the equality test.
        if (activityGridAdapter == null)
        {
            activityGridAdapter = base.gameObject.AddComponent<GridAdapter>();
        }
        activityGridAdapter.Init(activityItemGrid, IsActivityItemEquel);
        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, RefreshItemDetail, true);
        DynamicDataCenter.RequestData(EmDataType.OperationActivityReward, RefreshReward, true);
        // The server and static-data detail events both go to RefreshItemDetail, so either one
        // opens the matching template.
        DynamicDataCenter.RequestData(EmDataType.StaticDataOperationActivityShowItemDetail, RefreshItemDetail, true);
        CloseAllTemplate();
        //自动打开竞技排名
        OperationActiviyData data = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.ARENA_RANK);
        if (data != null)
        {
            ActivityCGMessage.CG_Show_ActivityDetail(data.activityListData.activityId);
        }
        ActivityCGMessage.CG_Show_Activity_Box();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        instance = null;
        DynamicDataCenter.RemoveCallBack(EmDataType.StaticDataOperationActivityShowItemDetail, RefreshItemDetail);
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, RefreshItemDetail);
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityReward, RefreshReward);
        CloseAllTemplate();
        // Publishes 1 when any reward is waiting and 0 otherwise.
        RedPointManager.GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.OperationActivity.ToString(), OperationActivityDataCenter.HasReward() ? 1 : 0);
    }
    protected override void _OnPause()
    {
        base._OnPause();
        // RefreshList is registered only while the panel is resumed, so list updates that arrive
        // while it is paused do not rebuild the grid.
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowList, RefreshList);
    }

    protected override void _OnResume()
    {
        base._OnResume();
        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowList, RefreshList, true);

    }

    /// <summary>
    /// Two entries are equal when both are OperationActiviyData with the same activityId. Anything
    /// else, including null, counts as unequal.
    /// </summary>
    private bool IsActivityItemEquel(object leftObj, object rightObj)
    {
        OperationActiviyData itemLeft = leftObj as OperationActiviyData;
        OperationActiviyData itemRight = rightObj as OperationActiviyData;
        if (itemLeft == null || itemRight == null)
        {
            return false;
        }

        if (itemLeft.activityListData.activityId == itemRight.activityListData.activityId)
        {
            return true;
        }
        return false;
    }

    private void RefreshList(params object[] paras)
    {
        List<OperationActiviyData> list = OperationActivityDataCenter.GetOperationActivityListShowInPanel();
        RefreshGrid(list);
    }

    private void RefreshItemDetail(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        OperationActiviyData data = paras[0] as OperationActiviyData;
        OpenDetailTemplate(data);
    }

    private void RefreshReward(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
    }
    private void RefreshGrid(List<OperationActiviyData> list)
    {
        // A null or empty list clears the grid and returns without selecting anything.
        if (list == null || list.Count == 0)
        {
            activityGridAdapter.ClearObjList();
            return;
        }
        activityGridAdapter.SetInfoList<OperationActiviyData>(list, activityItemPerfab, base.gameObject, "OnActivityItemClick");

        UISuperGridItemCtrl item = activityGridAdapter.GetItem(0);
        if (item != null)
        {
            // The first entry is selected. An activityId of -1 is requested by its activity type,
            // and an Exchange model has its red point set to 0. Other entries send no request from
            // here.
            activityGridAdapter.SelectIndex(0);
            if (list.Count <= 0)
                return;
            if (list[0].activityListData.activityId == -1)
            {
                ActivityCGMessage.CG_Resident_Activity(list[0].activityListData.activityType);
            }
            else if (list[0].activityListData.modelType == (int)ActivtyTemplateType.Exchange)
            {
                RedPointManager.GetInstance().OperationActiviyModeExchange(list[0].activityListData.activityId, 0);
            }
        }
    }

    private void OnActivityItemClick(UIOperationItem item)
    {
        // Entries with activityId -1 are requested by type; all others request their detail by
        // activityId.
        if (item.operationData.activityListData.activityId == -1)
        {
            ActivityCGMessage.CG_Resident_Activity(item.operationData.activityListData.activityType);
        }
        else
        {
            ActivityCGMessage.CG_Show_ActivityDetail(item.operationData.activityListData.activityId);
            if (item.operationData.activityListData.modelType == (int)ActivtyTemplateType.Exchange)
            {
                RedPointManager.GetInstance().OperationActiviyModeExchange(item.operationData.activityListData.activityId, 0);
            }
        }
        preOItem = item;
    }

    public void OnFetchDailyGiftBtnClicked()
    {
        // The flag is set right after the box request is sent, so a second click shows the
        // already-got tip without waiting for a reply.
        if (OperationActivityDataCenter.hasGetDailyGift)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("OperationActivity_DailyGiftGotTip"));
            return;
        }
        ActivityCGMessage.CG_Get_Activity_Box();
        OperationActivityDataCenter.hasGetDailyGift = true;
    }


    void OpenDetailTemplate(OperationActiviyData data)
    {
        // Common and CommonWithProgressBar share activityCommon. Any model type not listed closes
        // every template and opens none.
        switch ((ActivtyTemplateType)data.activityListData.modelType)
        {
            case ActivtyTemplateType.Common:
            case ActivtyTemplateType.CommonWithProgressBar:
                OpenCommonTemplte(data);
                break;
            case ActivtyTemplateType.Daily:
                OpenDailyTemplte(data);
                break;
            case ActivtyTemplateType.Exchange:
                OpenShopTemplte(data);
                break;
            case ActivtyTemplateType.Jump:
                OpenJumpTemplte(data);
                break;
            case ActivtyTemplateType.DailyRecharge:
                OpenDailyRechargeTemplate(data);
                break;
            case ActivtyTemplateType.GrowUpGiftBag:
                OpenGrowUpGiftBagTemplate(data);
                break;
            case ActivtyTemplateType.MonthAndWeekGiftBag:
                OpenMonthAndWeekTemplate(data);
                break;
            default:
                CloseAllTemplate();
                break;
        }
    }
    void OpenCommonTemplte(OperationActiviyData data)
    {
        Debug.Log("OpenCommonTemplte");
        CloseAllTemplate();
        activityCommon.OnOpen(this, data);
    }

    void OpenDailyTemplte(OperationActiviyData data)
    {
        CloseAllTemplate();
        activityDaily.OnOpen(this, data);
    }

    void OpenShopTemplte(OperationActiviyData data)
    {
        CloseAllTemplate();
        activityShop.OnOpen(this, data);
    }

    void OpenJumpTemplte(OperationActiviyData data)
    {
        CloseAllTemplate();
        activityJump.OnOpen(this, data);
    }

    void OpenDailyRechargeTemplate(OperationActiviyData data)
    {
        CloseAllTemplate();
        activityDailyRecharge.OnOpen(this, data);
    }

    void OpenGrowUpGiftBagTemplate(OperationActiviyData data)
    {
        CloseAllTemplate();
        activityGrowUpGiftBag.OnOpen(this, data);
    }

    void OpenMonthAndWeekTemplate(OperationActiviyData data)
    {
        CloseAllTemplate();
        activityMonthAndWeekGiftBag.OnOpen(this, data);
    }

    void OpenCommonWithProgressbarTemplte(OperationActiviyData data)
    {
        Debug.Log("OpenCommonWithProgressbarTemplte");
        CloseAllTemplate();
        activityCommon.OnOpen(this, data);
    }

    /// <summary>
    /// Every opener calls this first, so at most one template is open at a time.
    /// </summary>
    void CloseAllTemplate()
    {
        activityCommon.OnClose();    
        activityDaily.OnClose();
        activityShop.OnClose();
        activityJump.OnClose();
        activityDailyRecharge.OnClose();
        activityGrowUpGiftBag.OnClose();
        activityMonthAndWeekGiftBag.OnClose();
    }
}
