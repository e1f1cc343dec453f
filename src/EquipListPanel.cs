using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 装备列表界面 ("City/EquipListPanel", the city's equipment button and the retrieve split's jump):
/// the bag's equipment, one EquipListItemCtrl a piece, in the order the enhance panel steps
/// through; each item's buttons open the enhance and refine panel.
/// </summary>
public class EquipListPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject prefabEquipListItem;

    protected override void _OnOpen(params object[] obj)
    {
        this.RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        this.RequestDataFromDataCenter(false);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, this.UpdateGridUI, true);
            DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, this.UpdateGridUI, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, this.UpdateGridUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, this.UpdateGridUI);
        }
    }

    private void UpdateGridUI(params object[] objs)
    {
        List<EquipDataInfo> dataInfoList = new List<EquipDataInfo>(BagDataCenter.GetEquipsInBag());
        foreach (EquipDataInfo t in dataInfoList)
        {
            t.UpdateSortValue();
        }
        dataInfoList.Sort(EquipDataInfo.EquipBagListSortFunc);
        this.grid.SetInfoList<EquipDataInfo>(dataInfoList, this.prefabEquipListItem, false, true);
    }
}
