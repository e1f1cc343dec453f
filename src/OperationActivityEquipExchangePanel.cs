/*
 * Lists equipment exchange offers. On open it copies the template table, sorts it by its sort
 * field in ascending order and fills the grid. It also registers RefreshData with
 * DynamicDataCenter, so arriving exchange data redraws the grid until the panel closes and the
 * callback is removed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OperationActivityEquipExchangePanel : UIPanelCtrlBase
{
    public UISuperGrid exchangeGrid;
    public GameObject exchangePrefab;

    /// <summary>
    /// True only for the first grid fill after opening; it is passed to SetInfoList and then
    /// cleared.
    /// </summary>
    private bool isOpenRefresh;

    private List<EquipExchangeTemplateVO> equipExchangeList = new List<EquipExchangeTemplateVO>();

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        SetInterfaceData();
        DynamicDataCenter.RequestData(EmDataType.OperationActivityExchangeEquipData, RefreshData,true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityExchangeEquipData, RefreshData);
    }

    void SetInterfaceData()
    {
        isOpenRefresh = true;
        equipExchangeList.Clear();
        for (int i = 0; i < EquipExchangeTemplateVODataCenter.instance.array.Length; i++)
        {
            equipExchangeList.Add(EquipExchangeTemplateVODataCenter.instance.array[i]);
        }
        equipExchangeList.Sort(CompareTo);

        RefreshData();
    }

    int CompareTo(EquipExchangeTemplateVO me, EquipExchangeTemplateVO other)
    {
        return me.sort.CompareTo(other.sort);
    }

    void RefreshData(params object[] paras)
    {
        // Nothing is drawn before the grid is assigned or when the table is empty.
        if (exchangeGrid == null || equipExchangeList.Count == 0)
        {
            return;
        }
        exchangeGrid.SetInfoList(equipExchangeList, exchangePrefab, false, isOpenRefresh);
        isOpenRefresh = false;
    }
}
