/*
 * A grid row for one slot of the mastery panel. SetInfo gets an EquipMasterInfo built by a tab
 * handler of EquipmentStrengthenMaster, then reads that panel's static curSelTab, tier lists and
 * hero bean to work out the level target for the progress bar. It also decides whether the go
 * button shows. OnGotoBtnClick opens the strengthen or refine panel for the slot's item according
 * to the same tab, so the panel must have chosen a tab first.
 */
using UnityEngine;

public class EquipmentStrengthenMasterItem : UISuperGridItemCtrl
{
    public UISlider equipMasterSlider;//精通等级滚动条
    public UILabel equipMasterProcess;//进度
    public UIIconCtrl equipIcon;
    public GameObject gotoBtn;//前往按钮
    public UILabel gotoLabel;//前往文字
    private EquipMasterInfo equipMasterInfo;
    private int totalProcess;//总进度
    

    private UIButton3 m_gotoBtn3;
    /// <summary>
    /// Looks up the UIButton3 on gotoBtn once and keeps it in m_gotoBtn3 for later calls.
    /// </summary>
    private UIButton3 GetButton()
    {
        if (m_gotoBtn3 == null)
        {
            m_gotoBtn3 = gotoBtn.GetComponent<UIButton3>();
        }
        return m_gotoBtn3;
    }


    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);

        equipMasterInfo = data.mDataBase as EquipMasterInfo;

        equipIcon.SetInfo(MUtils.GetHeroQualityColor(equipMasterInfo.equipGrade)+equipMasterInfo.equipName+"[-]",0,
            equipMasterInfo.equipIcon, equipMasterInfo.equipGrade);

        int tempID = 0;
        int fullID = 0;
        int tempMasterID = 0;
        // Hidden by default, and each tab case decides whether it shows; with tab -1 it stays
        // hidden and all three IDs stay 0.
        gotoBtn.SetActive(false);
        switch (EquipmentStrengthenMaster.curSelTab)
        {
            case 0:
                gotoLabel.text = StormLocalization.Get("Equip_Strength");
                gotoBtn.SetActive(RoleDataCenter.IsFunctionOpened(Function.FUN_11));
                tempID = (int)EquipmentStrengthenMaster.curHeroAttributeBean.equipStrengId;
                tempMasterID = tempID == 0 ? EquipmentStrengthenMaster.equipStrengList[0].ID : tempID;
                fullID = EquipmentStrengthenMaster.equipStrengList[EquipmentStrengthenMaster.equipStrengList.Count - 1].ID;
                break;

            case 1:
                gotoLabel.text = StormLocalization.Get("EquipRefine_Wash");
               
                tempID = (int)EquipmentStrengthenMaster.curHeroAttributeBean.equipSuccinctId;
                tempMasterID = tempID == 0 ? EquipmentStrengthenMaster.equipSuccinctList[0].ID : tempID;
                fullID = EquipmentStrengthenMaster.equipSuccinctList[EquipmentStrengthenMaster.equipSuccinctList.Count - 1].ID;
                var functionOpened = RoleDataCenter.IsFunctionOpened(Function.FUN_35);
                // The refine button shows only when function FUN_35 is open and the equipment ID
                // has a succinct template.
                bool haveEquipRefine = functionOpened && SuccinctTemplateVODataCenter.GetTemplateVO(equipMasterInfo.equipInfo.equipTemplateVO.equipID,false) != null;
                gotoBtn.SetActive(haveEquipRefine);
                break;

            case 2:
                gotoLabel.text = StormLocalization.Get("Ornament_Strength");
                gotoBtn.SetActive(RoleDataCenter.IsFunctionOpened(Function.FUN_103));
                tempID = (int)EquipmentStrengthenMaster.curHeroAttributeBean.ornamentsStrengId;
                tempMasterID = tempID == 0 ? EquipmentStrengthenMaster.ornamentsStrengList[0].ID : tempID;
                fullID = EquipmentStrengthenMaster.ornamentsStrengList[EquipmentStrengthenMaster.ornamentsStrengList.Count - 1].ID;
                break;

            case 3:
                gotoLabel.text = StormLocalization.Get("Ornament_Refine");
                gotoBtn.SetActive(true);
                tempID = (int)EquipmentStrengthenMaster.curHeroAttributeBean.ornamentsRefineId;
                tempMasterID = tempID == 0 ? EquipmentStrengthenMaster.ornamentsRefineList[0].ID : tempID;
                fullID = EquipmentStrengthenMaster.ornamentsRefineList[EquipmentStrengthenMaster.ornamentsRefineList.Count - 1].ID;
                break;
        }

        // The target is the parameter of the first tier when none is reached yet. Otherwise it is
        // the parameter of the next tier, ID + 1, or of the current tier once the last tier is
        // reached. For example, with reached 5 and last 10, the target comes from template 6.
        if (tempID == 0)
        {
            totalProcess = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).parameter;
        }
        else
        {
            if (tempMasterID < fullID)
            {
                totalProcess = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID + 1, true).parameter;
            }
            else
            {
                totalProcess = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).parameter;
            }
        }

        // The float cast keeps the fraction, so level 30 with target 40 gives 0.75 and the text
        // "30/40".
        equipMasterSlider.value = (float)equipMasterInfo.equipLv / totalProcess;
        equipMasterProcess.text = equipMasterInfo.equipLv + "/" + totalProcess;
    }

    /// <summary>
    /// 点击了前往按钮
    /// </summary>
    public void OnGotoBtnClick()
    {
        // Tabs 0, 1 and 3 first check their function and show a tip when it is closed, while tab 2
        // opens with no check. The equipment panel gets a mode of 1 or 2 before the item, and the
        // ornament panel gets the item before a mode of 0 or 1.
        switch (EquipmentStrengthenMaster.curSelTab)
        {
            //装备强化
            case 0:
                if (RoleDataCenter.IsFunctionOpenedAndShowTips(Function.FUN_11, false))
                    UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel", 1, equipMasterInfo.equipInfo);
                break;

            //装备精炼
            case 1:
                if (RoleDataCenter.IsFunctionOpenedAndShowTips(Function.FUN_35, false))
                    UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel", 2, equipMasterInfo.equipInfo);
                break;

            //饰品强化
            case 2:
                UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", equipMasterInfo.ornamentInfo, 0);
                break;

            //饰品精炼
            case 3:
                if (RoleDataCenter.IsFunctionOpenedAndShowTips(Function.FUN_103, false))
                    UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", equipMasterInfo.ornamentInfo, 1);
                break;
        }
    }
}
