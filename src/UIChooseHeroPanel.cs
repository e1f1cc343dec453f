/*
 * Lists all heroes, sorted by SortHeroByPower, in a grid that refreshes on each HERO_DATA_LIST
 * update while the panel is open. Clicking an item opens the hero info panel in BISHAMON_RESOLVE
 * mode for that hero's key.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChooseHeroPanel : UIPanelCtrlBase
{
	public UISuperGrid heroListGrid;
	public GameObject emptyObj;
	public GameObject prefabHeroListItemCtrl;

	protected override void _OnOpen(params object[] obj)
	{
		DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, RefreshHeroList);
	}

	protected override void _OnClose()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, RefreshHeroList);
	}

	public void RefreshHeroList(params object[] objs)
	{
		List<HeroData> heroList = HeroDataCenter.GetHeroData(HeroDataCenter.HeroQuery.QUERY_NONE);
		heroList.Sort(HeroDataCenter.SortHeroByPower);

		heroListGrid.SetInfoList<HeroData>(heroList, prefabHeroListItemCtrl, false, true);
		// Grid items call OnHeroListItemClicked on this object by name, so the method name must
		// not change.
		heroListGrid.SetCallBackFunction(gameObject, "OnHeroListItemClicked");

		// The empty object shows when the grid built no items.
		emptyObj.SetActive(heroListGrid.itemObjList.Count == 0);
	}

	public void OnHeroListItemClicked(ChooseHeroItemCtrl item)
	{
		UIPanelManagerLocal.instance.OpenPanel("City/HeroInfoPanel", (int)UIHeroInfoPanel.ShowType.BISHAMON_RESOLVE, item.data.heroServerData.key);
	}

}
