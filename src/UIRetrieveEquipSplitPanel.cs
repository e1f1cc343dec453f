/*
 * Runs the equipment-dismantle tab: it turns the bag's equipment into ItemInfo entries, lets the
 * player fill the inherited slots either automatically or through a chooser, and sends the filled
 * slots to DoSplitOrRebron. OnOpen builds equiplist and subscribes to item and equipment data, and
 * OnClose removes the same two callbacks. equiplist is shared state: UpdateEquip rebuilds it,
 * while AddEquip, the auto-fill and the chooser all read it. The chooser reports back through
 * ChooseCallback, which relies on curAddRetrieveItem having been set by OnItemAddBtnClick.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIRetrieveEquipSplitPanel : UIRetrieveTab
{
    public UIRetrieveEquipChoose choosePanel;
    
    /// <summary>
    /// Built on open and rebuilt on each equipment update; its ItemInfo objects carry the isCheck
    /// flags that the slots set and clear.
    /// </summary>
    List<ItemInfo> equiplist;

    public UILabel itemLabel;

    /// <summary>
    /// Slot the player tapped last; ChooseCallback uses its index to decide where new picks go.
    /// </summary>
    UIRetrieveItem curAddRetrieveItem;


    override public void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);

        equiplist = GetAutoEquipList();

        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, this.RefreshItemInfo,true);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, this.UpdateEquip, true);
    }


    override public void OnClose()
    {
        base.OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, this.RefreshItemInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, this.UpdateEquip);
    }


    /// <summary>
    /// Finds the equipment by key and shows it in the first slot; an unknown key leaves the slots
    /// unchanged.
    /// </summary>
    public void AddEquip(long equipKey)
    {
        foreach(ItemInfo item in equiplist)
        {
            if(item.key == equipKey)
            {
                useList[0].SetBaseData(item,gameObject);
                break;
            }
        }
    }


    void UpdateEquip(params object[] paras)
    {
        equiplist = GetAutoEquipList();
    }

    void RefreshItemInfo(params object[] paras)
    {
        // Template 1 names the material item whose owned count the label shows.
        ResolveTemplateVO templateVO = ResolveTemplateVODataCenter.GetTemplateVO(1);

        itemLabel.text = ShopUtil.GetItemNum((EItemType)templateVO.equipResolveItemType,templateVO.equipResolveItemID).ToString();
    }

    public override void OnAddBtnClick()
    {
        TDDebug.LogUI("OnAddBtnClick");
        // Candidates are equipment of grade 3 or lower that no hero is wearing.
        List<ItemInfo> list = GetAutoEquipListWithGrade();
        if (list.Count <= 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPurpleEquip"), null, null, null,string.Empty, string.Empty);
            return;
        }
        // All slots are emptied first, which also clears isCheck on the items they held.
        for (int i = 0; i < useList.Count; i++)
            useList[i].SetBaseData(null, gameObject);

        // Example: with 6 slots and 4 candidates, slots 0 to 3 are filled and slots 4 and 5 stay
        // empty.
        for (int i = 0; i < useList.Count; i++)
        {
            if (i >= list.Count)
                return;
            useList[i].SetBaseData(list[i], gameObject);
        }
    }


    override public void OnDoBtnClick()
    {
        List<ItemInfo> useList = GetUseItemInfoList();
        if (useList.Count <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveEquipUseEmpty"));
            return;
        }

        DoSplitOrRebron(StormLocalization.Get("RetrieveEquipSplitShow"), ERetrieveType.Split, ERetrieveItemType.Equip, GetUseItemInfoList());          
    }


    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail)
    {
        retrievePanel.ShowSubPanel();
        curAddRetrieveItem = itemDetail;
        choosePanel.Open(equiplist, gameObject,6);
    }

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        itemDetail.itemInfo.isCheck = false;
        itemDetail.SetBaseData(null, gameObject);
    }


    override public void ChooseCallback(List<ItemInfo> itemList)
    {
        // Slots whose item is no longer chosen are cleared, and items already shown are removed
        // from itemList so only new picks remain; this changes the caller's list, and Contains and
        // Remove use ItemInfo's equality.
        foreach(UIRetrieveItem item in useList)
        {
            if (item.itemInfo != null)
            {
                if (!itemList.Contains(item.itemInfo))
                    item.SetBaseData(null, gameObject);
                else
                    itemList.Remove(item.itemInfo);
            }
        }

        // Example: slots show A and B and the chooser returns A and C: B is cleared, A is dropped
        // from the list, and C goes into the first slot GetEmptyUseList returns for the tapped
        // slot's index.
        int index = useList.IndexOf(curAddRetrieveItem);
        List<UIRetrieveItem> uselist = GetEmptyUseList(index);
        for (int i = 0; i < itemList.Count; i++)
            uselist[i].SetBaseData(itemList[i], gameObject);         
    }


    public List<ItemInfo> GetAutoEquipList()
    {
        List<EquipDataInfo> equipBagInfoList = BagDataCenter.GetEquipsInBag();
        List<ItemInfo> tmpList = new List<ItemInfo>();
        // Each bag equipment becomes one ItemInfo with count 1; a heroKey other than 0 marks it as
        // worn (EquipType.Equip).
        foreach (EquipDataInfo info in equipBagInfoList)
        {
            ItemInfo tmpinfo = new ItemInfo();
            tmpinfo.key = info.equipBagInfo.key;
            tmpinfo.itemType = (int)EItemType.EquipmentAndDebris;
            tmpinfo.itemId = info.equipTemplateVO.equipID;
            tmpinfo.count = 1;
            tmpinfo.grade = info.equipTemplateVO.grade;
            if (info.equipBagInfo.heroKey != 0)
            {
                tmpinfo.equipType = ItemInfo.EquipType.Equip;
            }
            tmpinfo.sortValue = GetEquipSortValue(info, tmpinfo);
            tmpList.Add(tmpinfo);
        }

        // Sort uses ItemInfo's default comparison.
        tmpList.Sort();
        return tmpList;
    }

    public List<ItemInfo> GetAutoEquipListWithGrade()
    {
        List<ItemInfo> tmpList = new List<ItemInfo>();

        foreach (ItemInfo iteim in equiplist)
        {
            // Grade 3 or lower and not worn; the result is a new list, so equiplist keeps its own
            // order.
            if (iteim.grade <= 3 && iteim.equipType != ItemInfo.EquipType.Equip)
                tmpList.Add(iteim);
        }

        tmpList.Sort();
        return tmpList;
    }



    /// <mark>
    /// 装备分解排序规则
    /// </mark>
    public long GetEquipSortValue(EquipDataInfo equipDataInfo,ItemInfo tempInfo)
    {
        // Each field's GetSortValue result is ORed in at its own offset: level 0, refine level 9,
        // isGold 18, grade 20, equip type 50.
        long sortValue = 0;
        sortValue |= GetSortValue(equipDataInfo.equipBagInfo.lv, 0);
        sortValue |= GetSortValue(BagDataCenter.GetEquipRefineLev(equipDataInfo.equipBagInfo.key), 9);
        sortValue |= GetSortValue(equipDataInfo.equipTemplateVO.isGold, 18);
        sortValue |= GetSortValue(equipDataInfo.equipTemplateVO.grade, 20);
        sortValue |= GetSortValue((int)tempInfo.equipType, 50);
        return sortValue;
    }


    public void OnHelpClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("RetrieveEquipSplitHelp"));
    }

    public void OnJumpClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/EquipListPanel");
    }


}
