/*
 * Grid cell for an equipment compounding list. SetInfo reads an EquipCompoundInfo from the grid
 * data, shows its icon and stars or clears the cell when there is no template, and always leaves
 * the cell deselected.
 */
using UnityEngine;

public class UICompoundEquipDetail : UISuperGridItemCtrl
{
    public EquipCompoundPanel.EquipCompoundInfo bagSlotInfo;
    public UIIconCtrl iconCtrl;
    public UISprite selectSpr;
    public UISprite star;
    public GameObject redPoint;// 满足合成条件时为true


    public override void SetInfo(UISuperGridItemInfo data)
    {
        bagSlotInfo = data.mDataBase as EquipCompoundPanel.EquipCompoundInfo;
        if (bagSlotInfo.equipTemplateVO != null)
        {
            iconCtrl.SetInfoWithJudge(null, 0L, bagSlotInfo.equipTemplateVO.piture, bagSlotInfo.equipTemplateVO.grade, 0, null, false, false, 1);
            iconCtrl.itemId = bagSlotInfo.equipTemplateVO.equipID;
            iconCtrl.itemType = (int)EItemType.EquipmentAndDebris;
            star.gameObject.SetActive(true);
            star.spriteName = "equipment_star0" + bagSlotInfo.equipTemplateVO.star;
            SetRedPoint();

        }
        else 
        {
            iconCtrl.SetNone();
            star.gameObject.SetActive(false);
            redPoint.SetActive(false);
        }
        SetSelectedState(false);
    }
    public void SetRedPoint()
    {
       // Asks the enclosing EquipCompoundPanel how many items share this equipment's originalID. A
       // count of 2 leaves the red point off; 3 or more turns it on.
       EquipCompoundPanel equipCompoundPanel = this.GetComponentInParent<EquipCompoundPanel>();
       int curRefineCount = equipCompoundPanel.GetEquipCount(bagSlotInfo.equipTemplateVO.originalID);
       redPoint.SetActive(curRefineCount >= 3);
    }
    public override void OnClick()
    {
        base.OnClick();
    }

    public override void SetSelectedState(bool tf)
    {
        // Empty cells never show the selection sprite, though the base call still runs.
        if (tf && bagSlotInfo != null)
        {
            selectSpr.gameObject.SetActive(true);
        }
        else
        {
            selectSpr.gameObject.SetActive(false);
        }
        base.SetSelectedState(tf);
    }
}
