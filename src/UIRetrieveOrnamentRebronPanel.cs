/*
 * Ornament rebirth tab. GetAutoOrnamentList builds sorted entries for upgraded or refined bag
 * ornaments, which feed both the auto-fill button and the chooser. RefreshCost prices the rebirth
 * from the first slot's grade. The do button passes the used items and that cost to
 * DoSplitOrRebron.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRetrieveOrnamentRebronPanel : UIRetrieveTab
{	
	public UIRetrieveEquipAndOrnamentChoose choosePanel;
	public UILabel costLabel;	
	private int rebronCostNum = 0;
	
	public override void OnOpen(params object[] obj)
	{
		base.OnOpen(obj);
		costLabel.text = "0";
	}

	public override void OnClose()
	{		
		base.OnClose();
	}
	
	public override void OnAddBtnClick()
	{		
		TDDebug.LogUI("OnAddBtnClick");
		List<ItemInfo> tempList = GetAutoOrnamentList();
		List<ItemInfo> currList = new List<ItemInfo>();
		foreach( ItemInfo itemInfo in tempList )
		{
			////拿回界面的珠宝未上阵的，放到里面
			if( itemInfo.heroKey == 0 )
			{
				currList.Add( itemInfo );
			}
		}			
		if(currList.Count <= 0)
		{
			MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPowerOrnament"));				
			return;	
		}		
		// Slots fill in sorted order; once the candidates run out the loop stops and the cost
		// is refreshed.
		for(int i = 0; i < useList.Count; i++)
  		{			
			// Example: with four slots and two candidates, slots 0 and 1 get the first two
			// entries, and slots 2 and 3 keep what they held.
			if(i >= currList.Count)
			{
				break;
			}
			useList[i].SetBaseData(currList[i], gameObject);			
		}	
		RefreshCost();
	}
	
	public override void OnDoBtnClick()
	{
		var infoList = GetUseItemInfoList();
		if(infoList.Count <= 0)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("RetrieveEquipUseEmpty"), true);
			return;	
		}
		// The ornaments type is the item type GetAutoOrnamentList stamps on every ornament entry, so other
		// item types never reach the rebirth request.
		if(infoList[0].itemType == (int)EItemType.ornaments)
		{
			DoSplitOrRebron(StormLocalization.Get("RetrieveOrnamentRebornShow"), ERetrieveType.Rebron, ERetrieveItemType.Ornament, 
				GetUseItemInfoList(), rebronCostNum);	
		}
	}
	
	public override void OnItemAddBtnClick(UIRetrieveItem itemDetail)
	{		
		retrievePanel.ShowSubPanel();
		// The chooser gets the full list, worn ornaments included, whereas auto-fill keeps only
		// unworn ones.
		choosePanel.Open(GetAutoOrnamentList(), this.gameObject);
	}
	
    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
	{
		// Clearing a slot recomputes the cost, since the cost only
		// depends on the first slot.
		itemDetail.SetBaseData(null, this.gameObject);
		RefreshCost();
	}
	
	private void RefreshCost()
	{			
	
       if(useList[0].itemInfo != null)
       {
           // Example: if the grade template has equipRebirth 300, the label shows "300" and 300 is
           // stored for DoSplitOrRebron.
           ResolveTemplateVO tmpVo = ResolveTemplateVODataCenter.GetTemplateVO(useList[0].itemInfo.grade);
           costLabel.text =	tmpVo.equipRebirth.ToString();
           rebronCostNum = tmpVo.equipRebirth;
       }
       else
       {
            costLabel.text = "0";
			rebronCostNum = 0;
       }
	}
	
	public override void ChooseCallback(List<ItemInfo> itemList)
	{		
		// Only the first chosen item is used, and it goes into the first slot, which is the one
		// RefreshCost prices.
		this.useList[0].SetBaseData(itemList[0], this.gameObject);
		RefreshCost();
	}
	
	public List<ItemInfo> GetAutoOrnamentList()
	{
		List<OrnamentDataInfo> tempList = OrnamentDataCenter.GetShiPingsInBag();
		List<ItemInfo> outList = new List<ItemInfo>();
		foreach(OrnamentDataInfo ornInfo in tempList)
		{
			// Ornaments with neither a level nor a refine level are left out.
			if(ornInfo.OrnamentBagInfo.lv <= 0 && ornInfo.OrnamentBagInfo.refinelv <= 0)
			{
				continue;
			}
			ItemInfo tempInfo = new ItemInfo();
			tempInfo.key = ornInfo.OrnamentBagInfo.key;
			tempInfo.itemType = (int)EItemType.ornaments;
			tempInfo.itemId = ornInfo.ornamentsTempVO.ornamentsID;
			tempInfo.count = 1;
			tempInfo.grade = ornInfo.ornamentsTempVO.grade;			
			tempInfo.heroKey = ornInfo.OrnamentBagInfo.heroKey;
			// The equip type is set only for ornaments worn by a hero, and it feeds the sort
			// value.
			if(ornInfo.OrnamentBagInfo.heroKey != 0)
			{
				tempInfo.equipType = ItemInfo.EquipType.Ornament;
			}
			tempInfo.sortValue = GetOrnamentSortValue(ornInfo, tempInfo);			
			outList.Add(tempInfo);
		}
		outList.Sort();		
		return outList;
	}	
	
	public long GetOrnamentSortValue(OrnamentDataInfo info, ItemInfo tempInfo)
	{
		// Combines level, refine level, grade and worn state into one long by OR-ing each
		// GetSortValue result. Level gets no second argument; the other three get 10, 32 and 50.
		long sortValue = 0;
		sortValue |= GetSortValue(info.OrnamentBagInfo.lv);
		sortValue |= GetSortValue(info.OrnamentBagInfo.refinelv, 10);				
		sortValue |= GetSortValue(info.ornamentsTempVO.grade, 32);
		sortValue |= GetSortValue((int)tempInfo.equipType, 50);
		return sortValue;
	}
	
	public void OnHelpClick()
	{
		UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", new object[] { StormLocalization.Get("RetrieveOrnamentRebronHelp")});	
	}
	
}
