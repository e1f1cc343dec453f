/*
该界面为QQ礼包界面Panel
*/
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grid panel type shared by two panel ids; _panelID picks the activity list and detail template.
/// </summary>
public class UITencentPrivilegeGiftPanel : UIPanelCtrlBase
{
    public UISuperGrid      activityItemGrid;

    public GameObject       activityItemPerfab;

    private GridAdapter     activityGridAdapter;

    public UITencentPrivilegeCommonGift     commonGift;
    public UITencentPrivilegeGrowUpGift     growUpGift;
    public UITencentPrivilegeDescribe       privilegeDes;

    protected override void _OnOpen(params object[] obj)
    {
        if (null == activityGridAdapter)
        {
            // The adapter is added once and reused on later openings, but it is re-initialised
            // every time with the id-based equality check.
            activityGridAdapter = gameObject.AddComponent<GridAdapter>();
        }
        activityGridAdapter.Init(activityItemGrid, IsActivityItemEquel);

        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, RefreshItemDetail, true);
        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowList, RefreshList, true);

        CloseAllTemplate();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, RefreshItemDetail);
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowList, RefreshList);
        CloseAllTemplate();
    }

    /// <summary>
    /// Two items count as the same only if both are OperationActiviyData with equal activity ids.
    /// Null or other types are never equal.
    /// </summary>
    bool IsActivityItemEquel(object leftObj, object rightObj)
    {
        OperationActiviyData leftData = leftObj as OperationActiviyData;
        OperationActiviyData rightData = rightObj as OperationActiviyData;
        if (null == leftData || null == rightData)
        {
            return false;
        }
        if (leftData.activityListData.activityId == rightData.activityListData.activityId)
        {
            return true;
        }

        return false;
    }

    void RefreshList(params object[] paras)
    {
        // The hall panel id selects GetOperationTencentActivity. Every other id, including the
        // blue diamond panel, gets the blue diamond list.
        List<OperationActiviyData> dataList = _panelID == "City/z_TencentHallPanel" ? OperationActivityDataCenter.GetOperationTencentActivity() : OperationActivityDataCenter.GetOperationBlueDiamondActivity();
        RefreshGrid(dataList);
    }

    void RefreshItemDetail(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
            return;

        var data = paras[0] as OperationActiviyData;
        // Detail data is routed by panel id. Unrecognised ids do nothing and leave the current
        // template open.
        switch (_panelID)
        {
            case "City/z_TencentHallPanel":
                OpenTencentTemplate(data);
                break;
            case "City/z_BlueDiamondGiftBagPanel":
                OpenDiamondTemplate(data);
                break;
            default:
                break;
        }
    }

    void RefreshGrid(List<OperationActiviyData> list)
    {
        if (null == list || list.Count == 0)
        {
            // An empty or null list clears the grid instead of keeping old items.
            activityGridAdapter.ClearObjList();
            return;
        }
        // Item clicks are routed by the method name given as a string, which must stay in step
        // with OnActivityItemClick below.
        activityGridAdapter.SetInfoList(list, activityItemPerfab, gameObject, "OnActivityItemClick", true);
    }

    void OnActivityItemClick(UITencentHallItem item)
    {
        // This only requests the details. The template opens later, when the reply reaches
        // RefreshItemDetail.
        ActivityCGMessage.CG_Show_ActivityDetail(item.operationData.activityListData.activityId, true);
    }

    #region 蓝钻礼包，模板打开

    void OpenDiamondTemplate(OperationActiviyData data)
    {
        // Both daily and upgrade types share the growth template. Unknown types close every
        // template so nothing stale remains.
        switch ((ActivityType)data.activityListData.type)
        {
            case ActivityType.DIAMOND_DAY:
            case ActivityType.DIAMOND_UPGRADES:
                OpenGrowUpTemplte(data);
                break;
            case ActivityType.DIAMOND_NEWBIE:
                OpenCommonTemplte(data);
                break;
            case ActivityType.DIAMOND_OTHER:
                OpenPrivilegeDesTemplte(data);
                break;
            default:
                CloseAllTemplate();
                break;
        }
    }

    #endregion

    #region 腾讯礼包，通用、升级、重要说明模板打开

    void OpenTencentTemplate(OperationActiviyData data)
    {
        // The three login types share the common template. Unknown types close all templates.
        switch ((ActivityType)data.activityListData.type)
        {
            case ActivityType.QQGAME_NEWLOGIN:
            case ActivityType.QQGAME_DAYLOGIN:
            case ActivityType.QQGAME_BACKLOGIN:
                OpenCommonTemplte(data);
                break;
            case ActivityType.QQGAME_SPECIALGIFT:
                OpenPrivilegeDesTemplte(data);
                break;
            case ActivityType.QQGAME_LEVELUP:
                OpenGrowUpTemplte(data);
                break;
            default:
                CloseAllTemplate();
                break;
        }
    }

    #endregion

    #region 打开模板

    //通用模板
    void OpenCommonTemplte(OperationActiviyData data)
    {
        // Each opener closes all templates first, so at most one template is visible. A template
        // that is not assigned is skipped.
        CloseAllTemplate();
        if (null != commonGift)
        {
            commonGift.OnOpen(data);
        }
    }

    //成长礼包模板
    void OpenGrowUpTemplte(OperationActiviyData data)
    {
        CloseAllTemplate();
        if (null != growUpGift)
        {
            growUpGift.OnOpen(data);
        }
    }

    //特权说明模板
    void OpenPrivilegeDesTemplte(OperationActiviyData data)
    {
        CloseAllTemplate();
        if (null != privilegeDes)
        {
            privilegeDes.OnOpen(data);
        }
    }

    //关闭所有模板
    void CloseAllTemplate()
    {
        if (null != commonGift)
        {
            commonGift.OnClose();
        }
        if (null != growUpGift)
        {
            growUpGift.OnClose();
        }

        if (null != privilegeDes)
        {
            privilegeDes.OnClose();
        }
    }

    #endregion


    /// <summary>
    /// 开通蓝钻按钮点击处理
    /// </summary>
    public void OnClickBlueDiamond()
    {
        QQGameHallSDK.mInstance.PayBlueVip();
    }

    public void OnGoToDiamondWeb()
    {
        // Opens a fixed external web page through the system browser.
        Application.OpenURL("http://gamevip.qq.com/?ADTAG=VIP.WEB.TFSGZ");
    }
}
