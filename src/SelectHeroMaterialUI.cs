/*
 * Shows a grid of the player's heroes that can be picked as material, lets the player toggle picks
 * up to a needed count, and hands the picked keys back through a callback. _OnOpen takes a
 * SelectHeroMaterialData that carries the filters, the preselected keys, the required count and
 * the callback. SetHeroList builds a filtered, level-sorted item list from it, OnClickHero edits
 * that data's selected-key list in place, and OnClickSureBtn passes the list and the item index to
 * the callback before closing the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SelectHeroMaterialUI : UIPanelCtrlBase
{
	public UISuperGrid heroSuperGrid;

	public GameObject heroTempObj;

	public GameObject sureBtnObj;

	private SelectHeroMaterialData uiData;

	protected override void _OnOpen(params object[] obj)
	{
		// Without a data object the sure button is never wired and the list is never built, so the
		// panel stays empty.
		if (obj == null || obj.Length <= 0)
		{
			return;
		}
		this.uiData = (obj[0] as SelectHeroMaterialData);
		if (this.uiData == null)
		{
			return;
		}
		UIEventListener.Get(this.sureBtnObj).onClick = new UIEventListener.VoidDelegate(this.OnClickSureBtn);
		this.SetHeroList();
	}

	public void SetHeroList()
	{
		// Copying into a new list lets entries be removed without touching the list HeroDataCenter
		// returns.
		List<HeroData> heroes = new List<HeroData>(HeroDataCenter.GetHeroData(0));
		if (heroes == null || heroes.Count <= 0)
		{
			return;
		}
		if (this.uiData._filterHeroKey != null)
		{
			for (int i = 0; i < this.uiData._filterHeroKey.Count; i++)
			{
				// Walking backwards keeps the indexes valid while RemoveAt shifts later entries
				// down.
				for (int j = heroes.Count - 1; j >= 0; j--)
				{
					if (heroes[j].heroServerData.key == this.uiData._filterHeroKey[i])
					{
						heroes.RemoveAt(j);
					}
				}
			}
		}
		List<ItemInfo> itemInfos = new List<ItemInfo>();
		for (int k = 0; k < heroes.Count; k++)
		{
			if (this.uiData._filterHeroKey != null)
			{
				if (this.uiData._filterHeroKey.Contains(heroes[k].heroServerData.key))
				{
					continue;
				}
			}
			// A hero id limit takes priority, and the star and camp limits are then ignored; with
			// neither limit set, no hero is listed.
			if (this.uiData._limitHeroId != 0)
			{
				if (heroes[k].heroTmpl.heroID == this.uiData._limitHeroId)
				{
					bool isSelected = false;
					if (this.uiData._selectedHeroKey != null)
					{
						isSelected = this.uiData._selectedHeroKey.Contains(heroes[k].heroServerData.key);
					}
					ItemInfo.HeroType heroType = HeroDataCenter.IsLock(heroes[k]);
					itemInfos.Add(this.MakeItemInfo(heroes[k].heroServerData.key, heroes[k].heroTmpl.heroID, 1, (int)heroes[k].heroServerData.lv, isSelected, heroType, this.uiData._lockType));
				}
			}
			else if (this.uiData._limitStar != 0)
			{
				if (heroes[k].heroTmpl.star == this.uiData._limitStar)
				{
					// A camp limit of 0 accepts any camp.
					if (this.uiData._limitCamp != 0 && heroes[k].heroTmpl.campType != this.uiData._limitCamp)
					{
						continue;
					}
					bool isSelected = false;
					if (this.uiData._selectedHeroKey != null)
					{
						isSelected = this.uiData._selectedHeroKey.Contains(heroes[k].heroServerData.key);
					}
					ItemInfo.HeroType heroType = HeroDataCenter.IsLock(heroes[k]);
					itemInfos.Add(this.MakeItemInfo(heroes[k].heroServerData.key, heroes[k].heroTmpl.heroID, 1, (int)heroes[k].heroServerData.lv, isSelected, heroType, this.uiData._lockType));
				}
			}
		}
		// Item index 0 sorts highest level first, any other index lowest level first; with fewer
		// than two items the sort returns at once.
		SelectHeroMaterialUI.Quicksort(itemInfos, 0, itemInfos.Count - 1, this.uiData._itemIndex == 0);
		this.heroSuperGrid.SetInfoList<ItemInfo>(itemInfos, this.heroTempObj, false, true);
		this.heroSuperGrid.SetCallBackFunction(base.gameObject, "OnClickHero", true);
	}

	/// <summary>
	/// Sorts list[low..high] in place by itemLv with a hole-filling quicksort that pivots on the
	/// first element; equal levels are skipped on both sides, so their order is not kept. Example,
	/// descending on levels 5, 9, 3: pivot 5, j skips 3 and stops at 9, which fills index 0; i then
	/// meets j at index 1, where the pivot goes, giving 9, 5, 3.
	/// </summary>
	public static void Quicksort(List<ItemInfo> list, int low, int high, bool isHigherLvFirst)
	{
		if (low >= high)
		{
			return;
		}
		int i = low;
		int j = high;
		ItemInfo pivot = list[low];
		while (i < j)
		{
			if (isHigherLvFirst)
			{
				while (i < j && list[j].itemLv <= pivot.itemLv)
				{
					j--;
				}
				list[i] = list[j];
				while (i < j && list[i].itemLv >= pivot.itemLv)
				{
					i++;
				}
			}
			else
			{
				while (i < j && list[j].itemLv >= pivot.itemLv)
				{
					j--;
				}
				list[i] = list[j];
				while (i < j && list[i].itemLv <= pivot.itemLv)
				{
					i++;
				}
			}
			// Filling the hole at j with list[i] keeps every element in the list while the pivot
			// is held in pivot until it is placed at i.
			list[j] = list[i];
		}
		list[i] = pivot;
		SelectHeroMaterialUI.Quicksort(list, low, i - 1, isHigherLvFirst);
		SelectHeroMaterialUI.Quicksort(list, i + 1, high, isHigherLvFirst);
	}

	public void OnClickHero(object obj)
	{
		UIChooseHeroItem uIChooseHeroItem = obj as UIChooseHeroItem;
		if (uIChooseHeroItem != null && uIChooseHeroItem.itemInfo != null)
		{
			if (this.uiData._selectedHeroKey == null)
			{
				this.uiData._selectedHeroKey = new List<long>();
			}
			// A second click on a picked hero removes it; the count limit applies only to new
			// picks.
			if (this.uiData._selectedHeroKey.Contains(uIChooseHeroItem.itemInfo.heroKey))
			{
				this.uiData._selectedHeroKey.Remove(uIChooseHeroItem.itemInfo.heroKey);
				uIChooseHeroItem.SetSelectedState(false);
			}
			else
			{
				// Once _needNum keys are picked, further picks are ignored and the item's state is
				// left unchanged.
				if (this.uiData._selectedHeroKey.Count >= this.uiData._needNum)
				{
					return;
				}
				this.uiData._selectedHeroKey.Add(uIChooseHeroItem.itemInfo.heroKey);
				uIChooseHeroItem.SetSelectedState(true);
			}
		}
	}

	private ItemInfo MakeItemInfo(long key, int itemId, int count, int itemLv, bool isCheck, ItemInfo.HeroType heroType, int lockType)
	{
		return new ItemInfo
		{
			heroKey = key,
			itemType = (int)EItemType.Hero,
			itemId = itemId,
			count = count,
			itemLv = itemLv,
			isCheck = isCheck,
			heroType = heroType,
			instantTween = true,
		};
	}

	private void OnClickSureBtn(GameObject go)
	{
		if (this.uiData._action != null)
		{
			// The callback gets the live selected-key list, which is null if none was preset and
			// nothing was clicked.
			this.uiData._action(this.uiData._selectedHeroKey, this.uiData._itemIndex);
		}
		UIPanelManagerLocal.instance.ClosePanel("City/ChooseHeroTomaterialPanel", false);
	}
}
