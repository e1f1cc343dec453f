/*
 * Runs the hero-dismantle tab. The hero list lives in autoHeroList, which is built only when the
 * HERO_DATA_LIST callback registered in OnOpen fires; auto-fill, the chooser and
 * RefreshSelectState all read that same list, so its ItemInfo objects and their isCheck flags are
 * shared with the chooser. Slots are filled either by OnAddBtnClick from heroes under the
 * configured star limit, or by the chooser, which reports through ChooseCallback and relies on
 * curAddRetrieveItem set in OnItemAddBtnClick. Deleting a slot also removes the entry from
 * RetrieveDataCenter's split list, and OnClose removes both data callbacks added on open.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIRetrieveHeroSplitPanel : UIRetrieveTab
{
    public UIRetrieveHeroAndFragmentChoose choosePanel;   

    public UILabel herosoulLabel;

    /// <summary>
    /// Null until UpdateHeros runs; GetAutoHeroAndFragmentList reads it without a null check.
    /// </summary>
    List<ItemInfo> autoHeroList;
    List<ItemInfo> autoHeroDebrisList;
    /// <summary>
    /// Slot tapped last; ChooseCallback places new picks starting from its index.
    /// </summary>
    UIRetrieveItem curAddRetrieveItem;


    override public void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, this.RefreshPlayInfo, true);
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, this.UpdateHeros, true);
    }


    override public void OnClose()
    {
        base.OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, this.RefreshPlayInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, this.UpdateHeros);
    }


    void UpdateHeros(params object[] paras)
    {
        // The list is rebuilt from hero data, then the base OnOpen is run again with no arguments.
        autoHeroList = GetAutoHeroList();       
        base.OnOpen();
    }

    void RefreshPlayInfo(params object[] paras)
    {
        // Shows the owned count of the item whose ID is altarSellID in constant template 1.
        herosoulLabel.text = BagDataCenter.GetItemNumByID(constantTemplateVODataCenter.GetTemplateVO(1).altarSellID).ToString();
    }

    public override void OnAddBtnClick()
    {
        TDDebug.LogUI("OnAddBtnClick");
        // Candidates exclude heroes with any hero type, such as locked or unsplittable ones.
        List<ItemInfo> list = GetAutoHeroAndFragmentList();
        if(list.Count <= 0)
        {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("RetrieveNoPurpleHero"),null);
            return;
        }
        // Slots are emptied first, which clears isCheck on their items, then filled in list order
        // until candidates or slots run out.
        for (int i = 0; i < useList.Count; i++)        
            useList[i].SetBaseData(null, gameObject);        

        for (int i = 0; i < useList.Count; i++)
        {
            if (i >= list.Count)
                break;
            useList[i].SetBaseData(list[i], gameObject);
        }        
    }


    override public void OnDoBtnClick()
    {
        TDDebug.LogUI("OnDoBtnClick");
        List<ItemInfo> useList = GetUseItemInfoList();
        if (useList.Count <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveHeroUseEmpty"));
            return;
        }

        DoSplitOrRebron(StormLocalization.Get("RetrieveHeroSplitShow"), ERetrieveType.Split, ERetrieveItemType.Hero, useList);       
    }

    /// <summary>
    /// 获得pvp和剧情中所有英雄信息，分解时排除这些英雄信息
    /// </summary>
    /// <returns></returns>
    List<int> GetPvpStoryHeroList()
    {
        // Story hero IDs of each PvP hero are appended in turn; IDs shared by several heroes
        // appear more than once.
        List<HeroData> pvpHeroDataList = HeroDataCenter.GetPvPHeroData();
        List<int> allHeroList = new List<int>();
        foreach (HeroData heroData in pvpHeroDataList)
        {
            allHeroList.AddRange(HeroDataCenter.GetHeroStoryList(heroData.heroTmpl.heroID));
        }
        return allHeroList;
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail)
    {
        retrievePanel.ShowSubPanel();
        curAddRetrieveItem = itemDetail;
        // The chooser receives autoHeroList itself, so its check marks change this tab's entries.
        choosePanel.Open(autoHeroList, gameObject);
    }    

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        // Clears the flag and the split-list record before emptying the slot.
        itemDetail.itemInfo.isCheck = false;
        RetrieveDataCenter.DeleteFromSplitListById(itemDetail.itemInfo);       
        itemDetail.SetBaseData(null, gameObject);
    }


    override public void ChooseCallback(List<ItemInfo> itemlist)
    {
        // Slots holding an item that is no longer chosen are cleared; items still chosen are
        // removed from itemlist, leaving only new picks, which changes the chooser's list.
        foreach (UIRetrieveItem item in useList)
        {
            if(item.itemInfo != null)
            {
                if (itemlist.Contains(item.itemInfo))
                {
                    itemlist.Remove(item.itemInfo);
                }
                else
                    item.SetBaseData(null, gameObject);
            }
        }

        // New picks go into the slots GetEmptyUseList returns for the tapped slot's index.
        int index = useList.IndexOf(curAddRetrieveItem);
        List<UIRetrieveItem> usedList = GetEmptyUseList(index);
        for (int i = 0; i < itemlist.Count; i++)
        {
            usedList[i].SetBaseData(itemlist[i], gameObject);
            // Stops after at most useList.Count items; e.g. with 6 slots the loop ends after i =
            // 5.
            if (i == useList.Count-1)
                break; 
        }
    }


    /// <summary>
    /// 英雄分解排序规则
    /// </summary>
    /// <returns></returns>
    public List<ItemInfo> GetAutoHeroList()
    {
        List<HeroData> heroDataList = HeroDataCenter.GetHeroData((int)HeroListType.Hero);
        List<ItemInfo> tmpList = new List<ItemInfo>();
        foreach (HeroData heroData in heroDataList)
        {
            ItemInfo tmpinfo = new ItemInfo();
            tmpinfo.key = heroData.heroServerData.key;
            tmpinfo.itemType = (int)EItemType.Hero;
            tmpinfo.itemId = heroData.heroTmpl.heroID;
            tmpinfo.itemLv = (int)heroData.heroServerData.lv;
            tmpinfo.count = 1;
            tmpinfo.grade = heroData.heroTmpl.star;
            
            // canresolve equal to 1 marks the hero UnSplit; any other value takes the lock state
            // from HeroDataCenter.IsLock.
            if (heroData.heroTmpl.canresolve == 1)
            {
                tmpinfo.heroType = ItemInfo.HeroType.UnSplit;
            }
            else
            {
                tmpinfo.heroType = HeroDataCenter.IsLock(heroData);
            }
            // 判断是否是粉色英雄(紫将)
            tmpinfo.isGoldPurpleHero = heroData.heroTmpl.reincarnation == 1;

            tmpinfo.sortValue = GetHeroSortValue(heroData, tmpinfo);
            tmpList.Add(tmpinfo);
        }

        tmpList.Sort();
        return tmpList;
    }

    public List<ItemInfo> GetAutoHeroDebrisList()
    {
        List<HeroDebrisData> heroDebrisDataList = HeroDataCenter.GetHeroDebrisData();
        List<ItemInfo> tmpList = new List<ItemInfo>();

        foreach (HeroDebrisData heroDebrisData in heroDebrisDataList)
        {
            if (heroDebrisData.heroDebrisTmpl == null)
                continue;

            ItemInfo tmpinfo = new ItemInfo();
            tmpinfo.key = heroDebrisData.heroDebrisServerData.key;
            // herocampType 1 fragments count as HeroDebrisNotSingle, and all others as HeroDebris.
            tmpinfo.itemType = (heroDebrisData.heroDebrisTmpl.herocampType == 1) ? (int)EItemType.HeroDebrisNotSingle : (int)EItemType.HeroDebris;
            tmpinfo.itemId = heroDebrisData.heroDebrisTmpl.heroID;
            tmpinfo.count = heroDebrisData.heroDebrisServerData.count;
            // maxCount equals the owned count, which is the ceiling for the chooser's + and max
            // buttons.
            tmpinfo.maxCount = tmpinfo.count;

            if (heroDebrisData.heroDebrisTmpl.canresolve == 1)
            {
                tmpinfo.heroType = ItemInfo.HeroType.UnSplit;
            }
            // 判断是否是粉色英雄(紫将)
            HeroTemplateVO heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(tmpinfo.itemId / 100);
            // The hero template ID is the fragment's itemId divided by 100 with the remainder
            // dropped, e.g. 12345 gives 123.
            tmpinfo.isGoldPurpleHero = (heroTemplateVO.reincarnation == 1);

            tmpinfo.sortValue = GetHeroDebrisSortValue(heroDebrisData, tmpinfo);
            tmpList.Add(tmpinfo);
        }

        tmpList.Sort();
        return tmpList;
    }


    public List<ItemInfo> GetAutoHeroAndFragmentList()
    {
        List<ItemInfo> tmpList = new List<ItemInfo>();
        // Only heroes with a star grade below resolveHeroStar and no hero type qualify; e.g. a
        // limit of 4 admits 1- to 3-star heroes.
        int star = constantTemplateVODataCenter.GetTemplateVO(1).resolveHeroStar;
        foreach (ItemInfo item in autoHeroList)
        {
            if (item.grade<star && item.heroType == ItemInfo.HeroType.None)
                tmpList.Add(item);
        }

        tmpList.Sort();
        return tmpList;
    }



    long GetHeroSortValue(HeroData herodata, ItemInfo itemInfo)
    {
        // Offsets: level 0, hero ID 10, reincarnation 20, star 22, hero type 30.
        long SortValue = 0;
        SortValue |= GetSortValue((int)herodata.heroServerData.lv, 0);
        SortValue |= GetSortValue(herodata.heroTmpl.heroID, 10);
        SortValue |= GetSortValue(herodata.heroTmpl.reincarnation, 20);
        SortValue |= GetSortValue(herodata.heroTmpl.star, 22);
        SortValue |= GetSortValue((int)itemInfo.heroType, 30);
        return SortValue;
    }


    long GetHeroDebrisSortValue(HeroDebrisData heroDebrisData, ItemInfo itemInfo)
    {
        long SortValue = 0;
        HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroDebrisData.heroDebrisTmpl.heroID / 100);
        // Count is subtracted from 1000000, so a larger stack gives a smaller value: 10 gives
        // 999990, 200 gives 999800.
        SortValue |= GetSortValue(1000000 - heroDebrisData.heroDebrisServerData.count, 0);
        // Reincarnation is added only when the hero template is found.
        if (heroTmpl != null)
        {
            SortValue |= GetSortValue(heroTmpl.reincarnation, 42);
        }
        SortValue |= GetSortValue((int)itemInfo.heroType, 50);
        return SortValue;
    }



    public void OnHelpClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel",StormLocalization.Get("RetrieveHeroSplitHelp"));
    }

    public void OnJumpClick()
    {
        // Stops when the altar shop function is not open.
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.AltarShop))
            return;

        UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", CombineShopType.ALTARSHOP);
    }


    /// <summary>
    /// 当关闭panel时候调用.
    /// 用于重新判断，数据关联并更新。
    /// </summary>
    public void RefreshSelectState()
    {
        if (autoHeroList == null)
            return;

        // Each entry is unchecked, then rechecked only if some slot holds that same entry,
        // compared with ==.
        for (int i = 0; i < autoHeroList.Count; i++)
        {
            ItemInfo item = autoHeroList[i];
            item.isCheck = false;
            foreach (UIRetrieveItem retriveitem in useList)
            {
                if (retriveitem.itemInfo != null && retriveitem.itemInfo == item)
                {
                    item.isCheck = true;
                    break;
                }
            }
        }
    }

}
