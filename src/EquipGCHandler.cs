/// <summary>
/// Handles equipment server replies. Strengthen results go to the enhance panel's instance when it
/// exists, refine data goes to BagDataCenter, master activation changes go to
/// EquipmentStrengthenMaster tips, and compose results go to DynamicDataCenter. Dress, unequip,
/// quick-dress and sell replies have empty bodies.
/// </summary>
public class EquipGCHandler
{

    public static void GC_Dress_Equip(GC_Dress_Equip_Msg msg)
    {

    }

    public static void GC_Unsnatch_Equip(GC_Unsnatch_Equip_Msg msg)
    {

    }

    public static void GC_QuickDress_Equip(GC_QuickDress_Equip_Msg msg)
    {

    }
    /// <summary>
    /// 普通强化成功
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Streng_Equip(GC_Streng_Equip_Msg msg)
    {
        // When no enhance panel instance exists, the strengthen result is dropped and not stored
        // anywhere else.
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.OnStrengthenSucced(msg);
        }
    }

    public static void GC_QuickStreng_Equip(GC_QuickStreng_Equip_Msg msg)
    {
        // The auto-strengthen result follows the same rule and goes only to an existing panel.
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.OnAutoStrengthenFinished(msg);
        }
    }

    /// <summary>
    /// 循环信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Equip_SuccinctInfo(GC_Equip_SuccinctInfo_Msg msg)
    {
        BagDataCenter.ReceiveEquipRefineDatas(msg);
    }

    /// <summary>
    /// 提炼
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Succinct_Equip(GC_Succinct_Equip_Msg msg)
    {
        BagDataCenter.UpdateEquipRefineDatas(msg);
    }

    /// <summary>
    /// 保留并替换 属性
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_SuccinctConfirm_Equip(GC_SuccinctConfirm_Equip_Msg msg)
    {
        // The panel's replace callback runs before BagDataCenter receives the new refine data.
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.OnRefineReplaceSucced();
        }
        BagDataCenter.UpdateEquipRefineDatas(msg);
    }

    /// <summary>
    /// 购买提炼功能
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_SuccinctPromotion_Equip(GC_SuccinctPromotion_Equip_Msg msg)
    {
        // Buying refine promotion reuses the same refine data update as a normal refine.
        BagDataCenter.UpdateEquipRefineDatas(msg);
    }

    /// <summary>
    /// 强化大师激活
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_EquipMaster_Active(GC_EquipMaster_Active_Msg msg)
    {
        // Only the master id is passed, and it decides which activation tip appears.
        EquipmentStrengthenMaster.SetMasterUpTip(msg.equipMasterId);
    }

    /// <summary>
    /// 强化大师取消激活
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_EquipMaster_UnActive(GC_EquipMaster_UnActive_Msg msg)
    {
        EquipmentStrengthenMaster.SetMasterDownTip(msg.equipMasterId);
    }

    /// <summary>
    /// 合成熔炼返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Compose_Equip(GC_Compose_Equip_Msg msg)
    {
        // Compose results are tagged EquipCompoundData and sent along with the message.
        DynamicDataCenter.ReceiveData(EmDataType.EquipCompoundData, msg);
    }

    /// <summary>
    /// 出售装备
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Sell_Equip(GC_Sell_Equip_Msg msg)
    {
        
    }
}
