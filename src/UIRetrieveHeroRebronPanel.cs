/*
 * Runs the hero-rebirth tab: it lists heroes that have progress, lets the player put them in the
 * inherited slots, and shows a diamond cost taken from the resolve template for the grade of the
 * hero in the first slot. RefreshCost keeps costNum and rebronCostNum in step and must run after
 * any change to slot 0; the add, delete and choose paths all call it. OnDoBtnClick checks the
 * player's diamonds against that template before passing the slots and rebronCostNum to
 * DoSplitOrRebron.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRetrieveHeroRebronPanel : UIRetrieveTab
{

    public UIretrieveHeroChoose choosePanel;
    public UILabel costNum;
    /// <summary>
    /// Cost for the hero in the first slot; 0 when that slot is empty.
    /// </summary>
    int rebronCostNum = 0;


    override public void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);

        costNum.text = "0";
    }

    override public void OnClose()
    {
        base.OnClose();
    }

    public override void OnAddBtnClick()
    {
        TDDebug.LogUI("OnAddBtnClick");

        // Candidates are heroes of 3 stars or fewer that are neither in a formation nor stationed.
        List<ItemInfo> list = GetAutoHeroList();
        List<ItemInfo> choosable = new List<ItemInfo>();

        foreach(ItemInfo info in list)
        {
            if(info.grade <= 3 && info.heroType == ItemInfo.HeroType.None)
            {
               choosable.Add(info);                  
            }   
        }

        if (choosable.Count <= 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPowerHero"), null, null, null, string.Empty, string.Empty);
            return;
        }


        // Slots are not emptied first, so slots past the candidates keep what they held; e.g. with
        // 2 candidates only slots 0 and 1 are overwritten.
        for (int i = 0; i < useList.Count; i++)
        {
            // Filling stops once the candidates run out; the cost is refreshed afterwards.
            if (i >= choosable.Count)
                break;
            useList[i].SetBaseData(choosable[i], gameObject);
        }

        RefreshCost();
    }


    override public void OnDoBtnClick()
    {
        List<ItemInfo> useList = GetUseItemInfoList();


        if(useList.Count <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveHeroUseEmpty"));
            return;
        }

        // Only the first slot decides the cost; with it empty the button does nothing even if
        // other slots are filled.
        if (this.useList[0].itemInfo != null)
        {
            ResolveTemplateVO templateVO = ResolveTemplateVODataCenter.GetTemplateVO(this.useList[0].itemInfo.grade);
            // The request goes ahead only when CheckUserDiamondAndShowNotice accepts the
            // template's heroRebirth amount.
            if (MUtils.CheckUserDiamondAndShowNotice(templateVO.heroRebirth))
            {
                DoSplitOrRebron(StormLocalization.Get("RetrieveHeroRebornShow"), ERetrieveType.Rebron, ERetrieveItemType.Hero, 
                                GetUseItemInfoList(),rebronCostNum);
            }
        }    

    }


    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail)
    {
        retrievePanel.ShowSubPanel();
        // The chooser gets a freshly built list of new ItemInfo objects on every tap.
        choosePanel.Open(GetAutoHeroList(), gameObject);
    }

    /// <summary>
    /// The cost is recomputed from the first slot after the item is cleared.
    /// </summary>
    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        itemDetail.SetBaseData(null, gameObject);
        RefreshCost();
    }


    void RefreshCost()
    {        
        // Example: a 3-star hero in slot 0 shows the heroRebirth of resolve template 3.
        if (useList[0].itemInfo != null)
        {
            ResolveTemplateVO templateVO = ResolveTemplateVODataCenter.GetTemplateVO(useList[0].itemInfo.grade);
            costNum.text = templateVO.heroRebirth.ToString();
            rebronCostNum = templateVO.heroRebirth;
        }
        else
        {
            costNum.text = "0";
            rebronCostNum = 0;
        }
    }


    override public void ChooseCallback(List<ItemInfo> itemList)
    {
        // Only the first chosen item is used, placed in slot 0; the list must not be empty.
        useList[0].SetBaseData(itemList[0],gameObject);
        RefreshCost();        
    }


    public List<ItemInfo> GetAutoHeroList()
    {

        List<HeroData> heroDataList = HeroDataCenter.GetHeroData((int)HeroListType.Hero);
        List<ItemInfo> tmpList = new List<ItemInfo>();
        foreach (HeroData heroData in heroDataList)
        {
            // Heroes at level 1 or below with step level 0 are left out.
            if (heroData.heroServerData.lv <= 1 && heroData.heroTmpl.star == heroData.heroTmpl.star && heroData.heroServerData.stepLv == 0)
            {
                continue;
            }

            ItemInfo tmpinfo = new ItemInfo();
            tmpinfo.key = heroData.heroServerData.key;
            tmpinfo.itemType = (int)EItemType.Hero;
            tmpinfo.itemId = heroData.heroTmpl.heroID;
            tmpinfo.count = 1;
            tmpinfo.itemLv = (int)heroData.heroServerData.lv;
            tmpinfo.grade = heroData.heroTmpl.star;

            // A hero in an arena formation is marked Formation even when also stationed; otherwise
            // a positive stationedWaveId marks it Stationed.
            if (ArenaDataCenter.IsHeroInFormation(heroData.heroServerData.key) != null)
            {
                tmpinfo.heroType = ItemInfo.HeroType.Formation;
            }
            else if (heroData.heroServerData.stationedWaveId > 0)
                tmpinfo.heroType = ItemInfo.HeroType.Stationed;

            tmpinfo.sortValue = GetHeroSortValue(heroData, tmpinfo);
            tmpList.Add(tmpinfo);
        }

        tmpList.Sort();
        return tmpList;
    }



    long GetHeroSortValue(HeroData herodata, ItemInfo itemInfo)
    {
        // Offsets: level 0, hero ID 10, constant 1 at 40, reincarnation 42, star 44, hero type 50.
        long SortValue = 0;
        SortValue |= GetSortValue((int)herodata.heroServerData.lv, 0);
        SortValue |= GetSortValue(herodata.heroTmpl.heroID, 10);
        SortValue |= GetSortValue(1, 40);
        SortValue |= GetSortValue(herodata.heroTmpl.reincarnation, 42);
        SortValue |= GetSortValue(herodata.heroTmpl.star, 44);
        SortValue |= GetSortValue((int)itemInfo.heroType, 50);
        return SortValue;
    }




    public void OnHelpClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel",StormLocalization.Get("RetrieveHeroRebronHelp"));
    }
}
