/*
 * Single-choice hero picker for the retrieve screen. Open fills the grid, and OnItemCheckClick
 * keeps at most one hero ticked while rejecting formation and stationed heroes. OnConfirmClick
 * passes the choice to the UIRetrieveHeroRebronPanel on the handler object. Close then returns to
 * the main panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIretrieveHeroChoose : MonoBehaviour
{
	public UIRetrievePanel retrievePanel;
	
	public UISuperGrid grid;
	public GameObject heroPerfab;
	public GameObject emptyObj;
	public GameObject okBtn;
	
	private List<ItemInfo> heroList = null;
	
	private ItemInfo chooseItem = null;
	
	private GameObject handler = null;
	
	private UIChooseHeroItem curCheckItem = null;
	
	public void Open(List<ItemInfo> heroList, GameObject handler)
	{
		this.gameObject.SetActive(true);
		emptyObj.SetActive(false);
		this.heroList = heroList;
		this.handler = handler;
		RefreshData(this.heroList, heroPerfab, "OnheroItemClick");		
	}
	
	public void Close()
	{
		this.gameObject.SetActive(false);		
		grid.ClearObjList();
		chooseItem = null;
		retrievePanel.ShowMainPanel();
	}
	
	private void RefreshData(List<ItemInfo> list, GameObject perfab, string clickFunc)
	{
		grid.ClearObjList();
		// With no heroes the OK button is hidden and the empty marker is shown.
		if(list == null || list.Count == 0)
		{
			okBtn.SetActive(false);
			emptyObj.SetActive(true);
			return;
		}
			
		okBtn.SetActive(true);
		
		grid.SetInfoList<ItemInfo>(list, perfab, false);
		grid.SetCallBackFunction( gameObject, clickFunc, true);
	}
	
	private void OnheroItemClick(UIChooseHeroItem heroItem)
	{
		TDDebug.LogUI("OnheroItemClick");
	}
	
	public void OnItemCheckClick(UIChooseHeroItem chooseItem)
	{
		// Formation and stationed heroes are unticked with a tip, and the current choice stays
		// unchanged.
		if(chooseItem.itemInfo.heroType == ItemInfo.HeroType.Formation)
		{
			chooseItem.itemInfo.isCheck = false;
			chooseItem.toggle.value = false;
			UIPopTipsManager.PopText(StormLocalization.Get("Retreve_pvphero_prompt_reborn"), true);
		}
		else if(chooseItem.itemInfo.heroType == ItemInfo.HeroType.Stationed)
		{
			chooseItem.itemInfo.isCheck = false;
			chooseItem.toggle.value = false;
			UIPopTipsManager.PopText(StormLocalization.Get("Retreve_pvestation_prompt_reborn"), true);
		}
		else
		{
			// Unticking the previous item keeps a single selection. The parameter shadows the
			// field, so the field is set through this.chooseItem.
			if(curCheckItem != null && curCheckItem != chooseItem)
			{
				curCheckItem.itemInfo.isCheck = false;
				curCheckItem.toggle.value = false;
			}
			curCheckItem = chooseItem;
			this.chooseItem = curCheckItem.itemInfo;
		}
		
	}
	
	public void OnConfirmClick()
	{
		// Without a handler or a choice nothing is passed back, but the panel still closes.
		if(null != handler)
		{
			if( chooseItem != null)
			{
				List<ItemInfo> chooseList = new List<ItemInfo>();
				chooseList.Add(chooseItem);
				UIRetrieveHeroRebronPanel heroRebronPanel = handler.GetComponent<UIRetrieveHeroRebronPanel>();
				heroRebronPanel.ChooseCallback(chooseList);
			}			
		}		
		Close();
	}
	
}
