/*
 * The rebirth tab for one piece of equipment. GetAutoEquipList builds the candidates from the bag,
 * keeping only enhanced or refined pieces, and sorts them by a packed value. The add button fills
 * the slots with candidates that no hero is wearing. The item add button opens the picker, whose
 * choice lands in the first slot through ChooseCallback. RefreshCost reads the cost from the
 * resolve template for the first slot's grade. The do button starts the rebirth with the slot
 * items and that cost.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 回收装备重铸面板
/// </summary>
public class UIRetrieveEquipRebronPanel : UIRetrieveTab {
    /// <summary>
    /// 回收物品界面
    /// </summary>
    public UIRetrieveEquipAndOrnamentChoose choosePanel;

    /// <summary>
    /// 消耗
    /// </summary>
    public UILabel costLabel;

    /// <summary>
    /// 重造消耗数量
    /// </summary>
    private int rebronCostNum;

    public override void OnOpen(params object[] obj) {
        base.OnOpen(obj);
        costLabel.text = "0";
    }

    public override void OnClose() {
        base.OnClose();
    }

    /// <summary>
    /// 自动添加装备
    /// </summary>
    public override void OnAddBtnClick() {
        TDDebug.LogUI("OnAddBtnClick");
        List<ItemInfo> list = GetAutoEquipList();

        List<ItemInfo> canUseList = new List<ItemInfo>();
        foreach (ItemInfo item in list) {
            // A heroKey of 0 means no hero wears the piece.
            if(item.heroKey == 0){
                canUseList.Add(item);
            }
        }
        
        // The notice does not stop the method; the slots are left as they are and the cost is
        // still refreshed.
        if(canUseList.Count == 0){
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPowerEquip"));
        }
        // Slot i gets candidate i. For example, with three slots and one candidate, only slot 0 is
        // filled and the other slots keep their contents.
        for (int i = 0; i < useList.Count; i++) {
            if (i >= canUseList.Count) {
                // Filling stops once the free items run out; the cost is refreshed afterwards.
                break;
            }
            useList[i].SetBaseData(canUseList[i], this.gameObject);
        }
        RefreshCost();
    }

    public override void OnDoBtnClick() {
        List<ItemInfo> list = GetUseItemInfoList();
        if (list.Count <= 0) {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveEquipUseEmpty"), true);
            return;
        }
        
        
        // Only the first item's type is checked, and the rebirth only starts when it is equipment.
        if (list[0].itemType == (int)ItemType.EQUIP) {
            DoSplitOrRebron(StormLocalization.Get("RetrieveEquipRebornShow"), ERetrieveType.Rebron, ERetrieveItemType.Equip,GetUseItemInfoList(),rebronCostNum);
        }
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail) {
        retrievePanel.ShowSubPanel();
        // The picker receives worn pieces as well, and it refuses them when they are checked.
        choosePanel.Open(GetAutoEquipList(), this.gameObject);
    }

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail) {
        itemDetail.SetBaseData(null, this.gameObject);
        RefreshCost();
    }

    /// <summary>
    /// 刷新消耗
    /// </summary>
    private void RefreshCost() {
        // The cost depends only on the grade of the item in slot 0; an empty slot 0 means zero
        // cost.
        if (useList[0].itemInfo != null) {
            ResolveTemplateVO temp = ResolveTemplateVODataCenter.GetTemplateVO(useList[0].itemInfo.grade, true);
            costLabel.text = temp.equipRebirth.ToString();
            rebronCostNum = temp.equipRebirth;
        } else {
            costLabel.text = "0";
            rebronCostNum = 0;
        }
    }

    /// <summary>
    /// 装备选择回调
    /// </summary>
    /// <param name="itemList">装备或饰品列表</param>
    public override void ChooseCallback(List<ItemInfo> itemList) {
        // Only the first chosen item is used, and it always goes into slot 0.
        useList[0].SetBaseData(itemList[0], this.gameObject);
        RefreshCost();
    }

    /// <summary>
    /// 获得装备列表
    /// </summary>
    /// <returns>装备列表</returns>
    public List<ItemInfo> GetAutoEquipList() {
        List<EquipDataInfo> allList = BagDataCenter.GetEquipsInBag();
        List<ItemInfo> canEquipList = new List<ItemInfo>();

        foreach (EquipDataInfo equipInfo in allList) {
            //等于0且未精炼
            if (equipInfo.equipBagInfo.lv <= 0 && !BagDataCenter.IsEquipRefine(equipInfo.equipBagInfo.key)) {
                continue;
            }

            ItemInfo item = new ItemInfo();
            item.key = equipInfo.equipBagInfo.key;
            item.itemType = (int)ItemType.EQUIP;
            item.itemId = equipInfo.equipTemplateVO.equipID;
            item.count = 1;
            item.grade = equipInfo.equipTemplateVO.grade;
            item.heroKey = equipInfo.equipBagInfo.heroKey;
            // Marking worn pieces this way lets the picker refuse them and feeds into the sort
            // value.
            if (equipInfo.equipBagInfo.heroKey != 0) {
                item.equipType = ItemInfo.EquipType.Equip;
            } 
            item.sortValue = GetEquipSortValue(equipInfo, item);
            canEquipList.Add(item);
        }
        // Sort uses ItemInfo.CompareTo, so the list is ascending by sortValue.
        canEquipList.Sort();
        return canEquipList;
    }
    public long GetEquipSortValue(EquipDataInfo equipDataInfo, ItemInfo tempInfo)
    {
        long sortValue = 0;
        // Combines, by bitwise OR, what GetSortValue returns for enhancement level, refine level,
        // isGold, grade and worn state. Each is paired with its own offset: 0, 9, 20, 32 and 50.
        sortValue = sortValue | GetSortValue(equipDataInfo.equipBagInfo.lv, 0);//强化等级
        sortValue = sortValue | GetSortValue(BagDataCenter.GetEquipRefineLev(equipDataInfo.equipBagInfo.key), 9);//精炼等级
        sortValue = sortValue | GetSortValue(equipDataInfo.equipTemplateVO.isGold, 20);
        sortValue = sortValue | GetSortValue(equipDataInfo.equipTemplateVO.grade, 32);//装备品质
        sortValue = sortValue | GetSortValue((int)tempInfo.equipType, 50);//已装备不可卖
        return sortValue;
    }
    public void OnHelpClick()
    {
        // Opens the global help panel with the localized rebirth help text.
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("RetrieveEquipRebronHelp"));
    }
}
