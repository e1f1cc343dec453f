/*
 * Opens the equipment detail panel for the itemId carried by a compose bag message. _OnClose
 * removes UpdateCommunityItemGridUI from the equip-refine data callbacks. The open and grid-update
 * handlers have no body.
 */
using UnityEngine;

public class UICommunityListPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject prefabCommunityItem;
    private EquipDataInfo defaultOpenEquip;
    protected override void _OnOpen(params object[] obj)
    {
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateCommunityItemGridUI);
    }

    public void ShowEquipDetail(params object[] objs)
    {
        // Empty arguments are ignored. The first argument must be a GC_Compose_BagInfo_Msg, or the
        // cast throws.
        if (objs.Length == 0)
        {
            return;
        }
        GC_Compose_BagInfo_Msg msg = (GC_Compose_BagInfo_Msg)objs[0];
        UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel", new object[] { msg.itemId });
    }

    private void UpdateCommunityItemGridUI(params object[] objs)
    {
    }
}
