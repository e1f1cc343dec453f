/*
 * Lists the player's heroes that are not already in an arena formation, strongest first, so one
 * can be picked. Opening sets the static instance, switches hero list items into choose mode and
 * asks the data center for the hero list with RefreshHeroList as callback. Closing clears the
 * instance, unregisters that callback and notifies an open FormationPanel. Each refresh rebuilds
 * the grid and moves a guide mount point onto the first item's choose button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChooseHeroToFormationPanel : UIPanelCtrlBase
{
	public static ChooseHeroToFormationPanel instance;

	public UISuperGrid heroListGrid;

	public GameObject emptyObj;

	public GameObject prefabHeroListItemCtrl;

	public GuideMountPointCtrl mountPoint;

	protected override void _OnOpen(params object[] obj)
	{
		// The guide point stays hidden until a refresh finds at least one hero.
		this.mountPoint.gameObject.SetActive(false);
		ChooseHeroToFormationPanel.instance = this;
		HeroListItemCtrl.isChooseHero = true;
		DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, new DynamicDataCenter.DataReceiveDelegate(this.RefreshHeroList), true);
	}

	protected override void _OnClose()
	{
		ChooseHeroToFormationPanel.instance = null;
		if (this.mountPoint != null && this.mountPoint.gameObject != null)
		{
			this.mountPoint.gameObject.SetActive(false);
		}
		// A new delegate to the same instance method compares equal, so this removes the one
		// registered in _OnOpen.
		DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, new DynamicDataCenter.DataReceiveDelegate(this.RefreshHeroList));
		if (FormationPanel.instance != null)
		{
			FormationPanel.instance.OnChooseHeroPanelClosed();
		}
	}

	public void RefreshHeroList(params object[] objs)
	{
		List<HeroData> heroData = HeroDataCenter.GetHeroData(0);
		// Sorts the list returned by the data center in place, before filtering.
		heroData.Sort(HeroDataCenter.SortHeroByPower);
		List<HeroData> list = new List<HeroData>(heroData.Count);
		for (int i = 0; i < heroData.Count; i++)
		{
			// A non-null result means the hero is already placed, so it is left out.
			ArenaEmbattleInfo formationHeroInfo = ArenaDataCenter.IsHeroInFormation(heroData[i].heroServerData.key);
			if (formationHeroInfo == null)
			{
				list.Add(heroData[i]);
			}
		}
		this.heroListGrid.SetInfoList<HeroData>(list, this.prefabHeroListItemCtrl, false, true);
		// The grid calls back by method name, so renaming OnHeroListItemClicked stops clicks from
		// arriving.
		this.heroListGrid.SetCallBackFunction(base.gameObject, "OnHeroListItemClicked", true);
		this.emptyObj.SetActive(this.heroListGrid.itemObjList.Count == 0);
		if (this.heroListGrid.itemObjList.Count > 0)
		{
			HeroListItemCtrl firstItem = this.heroListGrid.itemObjList[0].GetComponent<HeroListItemCtrl>();
			this.mountPoint.bindOjbect = firstItem.chooseBtn;
			this.mountPoint.transform.position = firstItem.chooseBtn.transform.position;
			this.mountPoint.gameObject.SetActive(true);
		}
	}

	public void OnHeroListItemClicked(HeroListItemCtrl item)
	{
		UIPanelManagerLocal.instance.OpenPanel("City/HeroInfoPanel", new object[]
		{
			0,
			item.data.heroServerData.key
		});
		RedPointManager.GetInstance().HeroHasNewPurpleClick(item.data);
	}
}
