/*
 * Shows one warehouse entry in a grid: the cell keeps its ClubWarehouseItemData in bossItemData
 * for later clicks and fills the icon from the item template and stored count, or blanks the icon
 * when the data or template is missing.
 */
using UnityEngine;

public class ClubBossWarehouseItemUI : UISuperGridItemCtrl
{
    public UIIconCtrl iconCtrl;
    public ClubBossDataCenter.ClubWarehouseItemData bossItemData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        bossItemData = data.mDataBase as ClubBossDataCenter.ClubWarehouseItemData;
        if(bossItemData != null)
        {
            ItemTemplateVO itemTmp = bossItemData.template;
            if (itemTmp != null)
            {
                iconCtrl.SetInfo(itemTmp.itmeID, itemTmp.type, bossItemData.bossItem.count);
            }
            else
            {
                iconCtrl.SetNone();
            }
        }
        else
        {
            iconCtrl.SetNone();
        }
    }
}
