/*
 * Lets the player pick an item for one slot of a hero, in one of three modes: equipment, ornament
 * or artifact. SetData, reached through _OnOpen, shows the grid for the slot's mode and hands the
 * slot, the current item and the hero to the matching detail page. It then subscribes that mode's
 * refresh method to DynamicDataCenter. Each refresh rebuilds the list from its data center, sorts
 * it and moves the hero's current item to the top. It then fills the grid and reselects the item
 * held in the detail page's selection field. Closing removes every callback, clears those
 * selections and notifies the formation panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroChooseEquimentPanel : UIPanelCtrlBase
{
	public HeroChooseEquimentOrnamentPage ornamentDetailPage;

	public HeroChooseEquimentEquipPage equipDetailPage;

	public HeroChooseEquimentArtifactPage artifactDetailPage;

	public UISuperGrid gridEquip;

	public GameObject prefabEquipmentListItem;

	public UISuperGrid gridOrnament;

	public GameObject prefabOrnamentListItem;

	public UISuperGrid gridArtifact;

	public GameObject prefabArtifactListItem;

	/// <summary>
	/// Passed to the grid's SetInfoList on the first refresh after SetData and then cleared, so
	/// later refreshes leave the grid's position alone until SetData sets it again.
	/// </summary>
	private bool isRepositonGrid;

	/// <summary>
	/// Set in Awake and not cleared in this class. The static sort functions read the hero through
	/// it, so it must refer to this panel before any refresh sorts.
	/// </summary>
	public static HeroChooseEquimentPanel instance;

	private void Awake()
	{
		HeroChooseEquimentPanel.instance = this;
	}

	protected override void _OnOpen(params object[] obj)
	{
		// Expects position, current item (which may be null), HeroData and an optional bool that
		// repositions the grid. With fewer than three arguments it logs and SetData is skipped.
		if (obj.Length < 3)
		{
			Debug.LogError("param error");
			return;
		}
		// A fourth argument, when present, must be a bool; without it, repositioning defaults to
		// false.
		this.SetData((EmEquipPosition)obj[0], obj[1], (HeroData)obj[2], (obj.Length <= 3) ? false : ((bool)obj[3]));
	}

	protected override void _OnClose()
	{
		// Removes all refresh callbacks whichever mode was open. Clearing the stored selections
		// makes the next open select row 0, which holds the hero's current item when it is pinned
		// there.
		this.RequestDataFromDataCenter(false, true, false);
		this.equipDetailPage.curSlectedEquipData = null;
		this.ornamentDetailPage.curSlectedOrnamentData = null;
		this.artifactDetailPage.curSlectedArtifactData = null;
		if (FormationPanel.instance != null)
		{
			FormationPanel.instance.OnChooseEquipmentPanelClosed();
		}
	}

	public void SetData(EmEquipPosition pos, object data, HeroData herodata, bool isrepositon)
	{
		this.isRepositonGrid = isrepositon;
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		this.gridEquip.gameObject.SetActive(false);
		this.gridOrnament.gameObject.SetActive(false);
		this.gridArtifact.gameObject.SetActive(false);
		// Modes are tested in order: the equipment check first, then any position below 7 as
		// ornament, then the artifact position.
		if (MUtils.IsEquip(pos))
		{
			this.gridEquip.gameObject.SetActive(true);
			this.equipDetailPage.SetData(pos, (EquipDataInfo)data, herodata);
			this.ornamentDetailPage.CloseThisPanel();
			this.artifactDetailPage.CloseThisPanel();
			// Resets the page's button flag so the first refresh redraws the list instead of
			// closing the panel; the other two branches do the same for their pages.
			this.equipDetailPage.isEquipBtnClicked = false;
		}
		else if ((int)pos < 7)
		{
			this.gridOrnament.gameObject.SetActive(true);
			this.ornamentDetailPage.SetData(pos, (OrnamentDataInfo)data, herodata);
			this.equipDetailPage.CloseThisPanel();
			this.artifactDetailPage.CloseThisPanel();
			this.ornamentDetailPage.isEquipBtnClicked = false;
		}
		else if (pos == EmEquipPosition.SHENQI)
		{
			this.gridArtifact.gameObject.SetActive(true);
			this.artifactDetailPage.SetData(pos, (ArtifactDataInfo)data, herodata);
			this.equipDetailPage.CloseThisPanel();
			this.ornamentDetailPage.CloseThisPanel();
			this.artifactDetailPage.isArtifactBtnClicked = false;
		}
		// The same tests pick the subscription. An equipment position subscribes to equipment data
		// even if it is also below 7, and a position failing both tests subscribes to artifact
		// data.
		this.RequestDataFromDataCenter(true, MUtils.IsEquip(pos), (int)pos < 7);
	}

	/// <summary>
	/// Registers only the active mode's refresh method, passing true as the third argument. Removal
	/// covers all six type and method pairs, so it works whichever mode registered.
	/// </summary>
	private void RequestDataFromDataCenter(bool active, bool isEquip = true, bool isOrnament = false)
	{
		if (active)
		{
			if (isEquip)
			{
				DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, new DynamicDataCenter.DataReceiveDelegate(this.UpdateEquipUI), true);
				DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(this.UpdateEquipUI), true);
				DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, new DynamicDataCenter.DataReceiveDelegate(this.UpdateEquipUI), true);
			}
			else if (isOrnament)
			{
				DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, new DynamicDataCenter.DataReceiveDelegate(this.UpdateOrnamentUI), true);
				DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(this.UpdateOrnamentUI), true);
			}
			else
			{
				DynamicDataCenter.RequestData(EmDataType.ArtifactData, new DynamicDataCenter.DataReceiveDelegate(this.UpdateArtifactUI), true);
			}
		}
		else
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, new DynamicDataCenter.DataReceiveDelegate(this.UpdateEquipUI));
			DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(this.UpdateEquipUI));
			DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, new DynamicDataCenter.DataReceiveDelegate(this.UpdateEquipUI));
			DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, new DynamicDataCenter.DataReceiveDelegate(this.UpdateOrnamentUI));
			DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(this.UpdateOrnamentUI));
			DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, new DynamicDataCenter.DataReceiveDelegate(this.UpdateArtifactUI));
		}
	}

	private void UpdateArtifactUI(params object[] objs)
	{
		// When the detail page has raised its button flag, the next data change is taken as the
		// result of that action: the flag is cleared and the panel closes without redrawing.
		if (this.artifactDetailPage.isArtifactBtnClicked)
		{
			this.artifactDetailPage.isArtifactBtnClicked = false;
			this.CloseClick();
			return;
		}
		// The worn relic is looked up by hero key. Without hero server data it is null and nothing
		// is pinned to the top.
		if (this.artifactDetailPage.heroData != null && this.artifactDetailPage.heroData.heroServerData != null)
		{
			this.artifactDetailPage.artifactData = ArtifactDataCenter.GetArtifactOnHero(this.artifactDetailPage.heroData.heroServerData.key);
		}
		else
		{
			this.artifactDetailPage.artifactData = null;
		}
		List<ArtifactDataInfo> list = new List<ArtifactDataInfo>();
		foreach (ArtifactDataInfo current in ArtifactDataCenter.GetServerArtifactList())
		{
			// Relics are limited to those whose template names this hero's base id; with no hero
			// set none are listed.
			if (this.artifactDetailPage.heroData != null && this.artifactDetailPage.heroData.heroTmpl.baseheroID == current.artifactTempVO.ownHero)
			{
				list.Add(current);
			}
		}
		// Sorted first; the worn relic is then moved to index 0 so it leads whatever its sort
		// rank.
		list.Sort(new Comparison<ArtifactDataInfo>(ArtifactDataInfo.BagListSortFunc));
		this.PopTargetArtifactTop(ref list, this.artifactDetailPage.artifactData);
		this.gridArtifact.gameObject.SetActive(true);
		this.gridArtifact.SetInfoList<ArtifactDataInfo>(list, this.prefabArtifactListItem, false, this.isRepositonGrid);
		this.isRepositonGrid = false;
		// The grid calls back by method name; the overload that takes the row controller handles
		// taps.
		this.gridArtifact.SetCallBackFunction(base.gameObject, "SelectArtifactDataItem", true);
		// Restores the previous selection. An empty list is skipped because the selection code
		// reads row 0 or the last row.
		if (list.Count != 0)
		{
			this.SelectArtifactDataItem(this.artifactDetailPage.curSlectedArtifactData);
		}
	}

	/// <summary>
	/// Tap handler: uses the tapped row's own index and data.
	/// </summary>
	private void SelectArtifactDataItem(UIHeroChooseArtifactItemCtrl ctrl)
	{
		this.SelectArtifactDataItemInfo(ctrl.nDataIndex, ctrl.artifactDataInfo);
	}

	/// <summary>
	/// Null selects the first row. Otherwise the first loop counts rows before the match; matchIndex
	/// equals itemInfoCount when the key is absent, and the last row is then selected. Callers
	/// guarantee the grid is not empty.
	/// </summary>
	private void SelectArtifactDataItem(ArtifactDataInfo data)
	{
		if (data == null)
		{
			this.SelectArtifactDataItemInfo(0, this.gridArtifact.itemInfoList[0].mDataBase as ArtifactDataInfo);
			return;
		}
		int matchIndex = 0;
		for (int i = 0; i < this.gridArtifact.itemInfoCount; i++)
		{
			UISuperGridItemInfo itemInfo = this.gridArtifact.itemInfoList[i];
			ArtifactDataInfo artifactDataInfo = (ArtifactDataInfo)itemInfo.mDataBase;
			if (artifactDataInfo.artifactBagInfo.artifactKey == data.artifactBagInfo.artifactKey)
			{
				break;
			}
			matchIndex++;
		}
		if (matchIndex < this.gridArtifact.itemInfoCount)
		{
			for (int j = 0; j < this.gridArtifact.itemInfoCount; j++)
			{
				ArtifactDataInfo rowData = this.gridArtifact.itemInfoList[j].mDataBase as ArtifactDataInfo;
				if (rowData.artifactBagInfo.artifactKey == data.artifactBagInfo.artifactKey)
				{
					this.SelectArtifactDataItemInfo(j, rowData);
					return;
				}
			}
		}
		if (matchIndex >= this.gridArtifact.itemInfoCount)
		{
			matchIndex = this.gridArtifact.itemInfoCount - 1;
		}
		this.SelectArtifactDataItemInfo(matchIndex, this.gridArtifact.itemInfoList[matchIndex].mDataBase as ArtifactDataInfo);
	}

	/// <summary>
	/// Stores the selection on the detail page, where UpdateArtifactUI reads it back after each
	/// refresh. It then highlights the row and shows its details.
	/// </summary>
	private void SelectArtifactDataItemInfo(int index, ArtifactDataInfo info)
	{
		this.artifactDetailPage.curSlectedArtifactData = info;
		this.gridArtifact.SelectItem(index, false);
		this.artifactDetailPage.showOrnmentGridItemDetail(info);
	}

	private void PopTargetArtifactTop(ref List<ArtifactDataInfo> dataList, ArtifactDataInfo targetData)
	{
		// Does nothing for a null target or a list of fewer than two.
		if (targetData == null || dataList.Count < 2)
		{
			return;
		}
		ArtifactDataInfo artifactDataInfo = null;
		// The loop does not stop early, so it keeps the last row whose key matches. That row is
		// moved to index 0 in place, e.g. [A,B,W,C] becomes [W,A,B,C].
		foreach (ArtifactDataInfo current in dataList)
		{
			if (current.artifactBagInfo.artifactKey == targetData.artifactBagInfo.artifactKey)
			{
				artifactDataInfo = current;
			}
		}
		if (artifactDataInfo != null)
		{
			dataList.Remove(artifactDataInfo);
			dataList.Insert(0, artifactDataInfo);
		}
	}

	/// <summary>
	/// Same flow as UpdateArtifactUI, with the worn item looked up by the page's slot position and
	/// the hero key.
	/// </summary>
	private void UpdateEquipUI(params object[] objs)
	{
		if (this.equipDetailPage.isEquipBtnClicked)
		{
			this.equipDetailPage.isEquipBtnClicked = false;
			this.CloseClick();
			return;
		}
		if (this.equipDetailPage.heroData != null && this.equipDetailPage.heroData.heroServerData != null)
		{
			this.equipDetailPage.equipData = BagDataCenter.GetEquipsInHeroPosition(this.equipDetailPage.equipPosition, this.equipDetailPage.heroData.heroServerData.key);
		}
		else
		{
			this.equipDetailPage.equipData = null;
		}
		List<EquipDataInfo> equipsInBag = BagDataCenter.GetEquipsInBag(this.equipDetailPage.equipPosition);
		foreach (EquipDataInfo current in equipsInBag)
		{
			current.UpdateSortValue();
		}
		// EquipSortFunc reads the hero from the static instance, not from this call, so instance
		// must be this panel.
		equipsInBag.Sort(new Comparison<EquipDataInfo>(HeroChooseEquimentPanel.EquipSortFunc));
		this.PopTargetEquipmentTop(ref equipsInBag, this.equipDetailPage.equipData);
		this.gridEquip.gameObject.SetActive(true);
		this.gridEquip.SetInfoList<EquipDataInfo>(equipsInBag, this.prefabEquipmentListItem, false, this.isRepositonGrid);
		this.isRepositonGrid = false;
		this.gridEquip.SetCallBackFunction(base.gameObject, "SelectEquipDataItem", true);
		// Reselects the stored item; skipped when the bag holds nothing for this slot.
		if (equipsInBag.Count != 0)
		{
			this.SelectEquipDataItem(this.equipDetailPage.curSlectedEquipData);
		}
	}

	/// <summary>
	/// Order: items on this hero, then items tied by a story bond to the hero, then by holder key
	/// descending, grade, refine level and level, all descending. Two items that both belong to
	/// the hero fall through to the later rules.
	/// </summary>
	private static int EquipSortFunc(EquipDataInfo equipA, EquipDataInfo equipB)
	{
		if (equipA.equipBagInfo.heroKey == HeroChooseEquimentPanel.instance.equipDetailPage.heroData.heroServerData.key && equipB.equipBagInfo.heroKey != equipA.equipBagInfo.heroKey)
		{
			return -1;
		}
		if (equipB.equipBagInfo.heroKey == HeroChooseEquimentPanel.instance.equipDetailPage.heroData.heroServerData.key && equipA.equipBagInfo.heroKey != equipB.equipBagInfo.heroKey)
		{
			return 1;
		}
		bool aHasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)HeroChooseEquimentPanel.instance.equipDetailPage.heroData.heroServerData.heroId, equipA.equipBagInfo.equipId);
		bool bHasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)HeroChooseEquimentPanel.instance.equipDetailPage.heroData.heroServerData.heroId, equipB.equipBagInfo.equipId);
		if (aHasFate && aHasFate != bHasFate)
		{
			return -1;
		}
		if (bHasFate && aHasFate != bHasFate)
		{
			return 1;
		}
		// At this point neither item is held by this hero. Higher key first: keys 5 and 12 give -1
		// * 5.CompareTo(12) = 1, so the key-12 item sorts ahead.
		if (equipA.equipBagInfo.heroKey != equipB.equipBagInfo.heroKey)
		{
			return -1 * equipA.equipBagInfo.heroKey.CompareTo(equipB.equipBagInfo.heroKey);
		}
		if (equipA.equipTemplateVO.grade != equipB.equipTemplateVO.grade)
		{
			return -1 * equipA.equipTemplateVO.grade.CompareTo(equipB.equipTemplateVO.grade);
		}
		// For equipment the refine level is looked up by item key through BagDataCenter, not read
		// from the bag record.
		int aRefineLev = BagDataCenter.GetEquipRefineLev(equipA.equipBagInfo.key);
		int bRefineLev = BagDataCenter.GetEquipRefineLev(equipB.equipBagInfo.key);
		if (aRefineLev != bRefineLev)
		{
			return -1 * aRefineLev.CompareTo(bRefineLev);
		}
		if (equipA.equipBagInfo.lv != equipB.equipBagInfo.lv)
		{
			return -1 * equipA.equipBagInfo.lv.CompareTo(equipB.equipBagInfo.lv);
		}
		return 0;
	}

	/// <summary>
	/// Mirrors UpdateEquipUI for the ornament page, reading worn and bag ornaments for the page's
	/// slot position.
	/// </summary>
	private void UpdateOrnamentUI(params object[] objs)
	{
		if (this.ornamentDetailPage.isEquipBtnClicked)
		{
			this.ornamentDetailPage.isEquipBtnClicked = false;
			this.CloseClick();
			return;
		}
		if (this.ornamentDetailPage.heroData != null && this.ornamentDetailPage.heroData.heroServerData != null)
		{
			this.ornamentDetailPage.ornamentData = OrnamentDataCenter.GetShiPingInHeroPosition(this.ornamentDetailPage.equipPosition, this.ornamentDetailPage.heroData.heroServerData.key);
		}
		else
		{
			this.ornamentDetailPage.ornamentData = null;
		}
		List<OrnamentDataInfo> shiPingsInBagByType = OrnamentDataCenter.GetShiPingsInBagByType(this.ornamentDetailPage.equipPosition);
		foreach (OrnamentDataInfo current in shiPingsInBagByType)
		{
			current.UpdateHeroSortValue();
		}
		shiPingsInBagByType.Sort(new Comparison<OrnamentDataInfo>(HeroChooseEquimentPanel.OrnamentSortFunc));
		this.PopTargetOrnamentTop(ref shiPingsInBagByType, this.ornamentDetailPage.ornamentData);
		this.gridOrnament.gameObject.SetActive(true);
		this.gridOrnament.SetInfoList<OrnamentDataInfo>(shiPingsInBagByType, this.prefabOrnamentListItem, false, this.isRepositonGrid);
		this.isRepositonGrid = false;
		this.gridOrnament.SetCallBackFunction(base.gameObject, "SelectOrnamentDataItem", true);
		if (shiPingsInBagByType.Count != 0)
		{
			this.SelectOrnamentDataItem(this.ornamentDetailPage.curSlectedOrnamentData);
		}
	}

	/// <summary>
	/// Same ranking as EquipSortFunc. First come items held by this hero, then items for which
	/// IsEquimentHasFateWithHero is true, checked with the template's ornamentsID. After that come
	/// holder key, grade, refinelv from the bag record and lv, each descending. The hero comes from
	/// the static instance.
	/// </summary>
	private static int OrnamentSortFunc(OrnamentDataInfo ornamentA, OrnamentDataInfo ornamentB)
	{
		if (ornamentA.OrnamentBagInfo.heroKey == HeroChooseEquimentPanel.instance.ornamentDetailPage.heroData.heroServerData.key && ornamentB.OrnamentBagInfo.heroKey != ornamentA.OrnamentBagInfo.heroKey)
		{
			return -1;
		}
		if (ornamentB.OrnamentBagInfo.heroKey == HeroChooseEquimentPanel.instance.ornamentDetailPage.heroData.heroServerData.key && ornamentA.OrnamentBagInfo.heroKey != ornamentB.OrnamentBagInfo.heroKey)
		{
			return 1;
		}
		bool aHasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)HeroChooseEquimentPanel.instance.ornamentDetailPage.heroData.heroServerData.heroId, ornamentA.ornamentsTempVO.ornamentsID);
		bool bHasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)HeroChooseEquimentPanel.instance.ornamentDetailPage.heroData.heroServerData.heroId, ornamentB.ornamentsTempVO.ornamentsID);
		// True only when A has the link and B lacks it, which yields -1; the next test is the
		// mirror case.
		if (aHasFate && aHasFate != bHasFate)
		{
			return -1;
		}
		if (bHasFate && aHasFate != bHasFate)
		{
			return 1;
		}
		if (ornamentA.OrnamentBagInfo.heroKey != ornamentB.OrnamentBagInfo.heroKey)
		{
			return -1 * ornamentA.OrnamentBagInfo.heroKey.CompareTo(ornamentB.OrnamentBagInfo.heroKey);
		}
		if (ornamentA.ornamentsTempVO.grade != ornamentB.ornamentsTempVO.grade)
		{
			return -1 * ornamentA.ornamentsTempVO.grade.CompareTo(ornamentB.ornamentsTempVO.grade);
		}
		if (ornamentA.OrnamentBagInfo.refinelv != ornamentB.OrnamentBagInfo.refinelv)
		{
			return -1 * ornamentA.OrnamentBagInfo.refinelv.CompareTo(ornamentB.OrnamentBagInfo.refinelv);
		}
		if (ornamentA.OrnamentBagInfo.lv != ornamentB.OrnamentBagInfo.lv)
		{
			return -1 * ornamentA.OrnamentBagInfo.lv.CompareTo(ornamentB.OrnamentBagInfo.lv);
		}
		return 0;
	}

	/// <summary>
	/// Tap handler: uses the tapped row's own index and equipment data.
	/// </summary>
	private void SelectEquipDataItem(EquipmentDetailedItemCtrl ctrl)
	{
		this.SelectEquipDataItemInfo(ctrl.nDataIndex, ctrl.equipData);
	}

	/// <summary>
	/// Same lookup as the artifact overload, keyed by bag key. With five rows and the stored item
	/// no longer listed, matchIndex runs to 5 and is clamped to row 4.
	/// </summary>
	private void SelectEquipDataItem(EquipDataInfo data)
	{
		if (data == null)
		{
			this.SelectEquipDataItemInfo(0, this.gridEquip.itemInfoList[0].mDataBase as EquipDataInfo);
			return;
		}
		int matchIndex = 0;
		for (int i = 0; i < this.gridEquip.itemInfoCount; i++)
		{
			UISuperGridItemInfo itemInfo = this.gridEquip.itemInfoList[i];
			EquipDataInfo equipDataInfo = (EquipDataInfo)itemInfo.mDataBase;
			if (equipDataInfo.equipBagInfo.key == data.equipBagInfo.key)
			{
				break;
			}
			matchIndex++;
		}
		// When a match exists, the second scan reaches the same row again, so j ends equal to
		// matchIndex.
		if (matchIndex < this.gridEquip.itemInfoCount)
		{
			for (int j = 0; j < this.gridEquip.itemInfoCount; j++)
			{
				EquipDataInfo rowData = this.gridEquip.itemInfoList[j].mDataBase as EquipDataInfo;
				if (rowData.equipBagInfo.key == data.equipBagInfo.key)
				{
					this.SelectEquipDataItemInfo(j, rowData);
					return;
				}
			}
		}
		if (matchIndex >= this.gridEquip.itemInfoCount)
		{
			matchIndex = this.gridEquip.itemInfoCount - 1;
		}
		this.SelectEquipDataItemInfo(matchIndex, this.gridEquip.itemInfoList[matchIndex].mDataBase as EquipDataInfo);
	}

	/// <summary>
	/// Stores the selection that UpdateEquipUI restores after each refresh, then highlights the row
	/// and shows its details.
	/// </summary>
	private void SelectEquipDataItemInfo(int index, EquipDataInfo info)
	{
		this.equipDetailPage.curSlectedEquipData = info;
		this.gridEquip.SelectItem(index, false);
		this.equipDetailPage.showGridItemDetail(info);
	}

	private void SelectOrnamentDataItem(HeroChooseOrnamentItemCtrl ctrl)
	{
		this.SelectOrnamentDataItemInfo(ctrl.nDataIndex, ctrl.ornamentData);
	}

	/// <summary>
	/// Same lookup again, keyed by the ornament's bag key; callers only reach it with a non-empty
	/// grid.
	/// </summary>
	private void SelectOrnamentDataItem(OrnamentDataInfo data)
	{
		if (data == null)
		{
			this.SelectOrnamentDataItemInfo(0, this.gridOrnament.itemInfoList[0].mDataBase as OrnamentDataInfo);
			return;
		}
		int matchIndex = 0;
		for (int i = 0; i < this.gridOrnament.itemInfoCount; i++)
		{
			UISuperGridItemInfo itemInfo = this.gridOrnament.itemInfoList[i];
			OrnamentDataInfo ornamentDataInfo = (OrnamentDataInfo)itemInfo.mDataBase;
			if (ornamentDataInfo.OrnamentBagInfo.key == data.OrnamentBagInfo.key)
			{
				break;
			}
			matchIndex++;
		}
		if (matchIndex < this.gridOrnament.itemInfoCount)
		{
			for (int j = 0; j < this.gridOrnament.itemInfoCount; j++)
			{
				OrnamentDataInfo rowData = this.gridOrnament.itemInfoList[j].mDataBase as OrnamentDataInfo;
				if (rowData.OrnamentBagInfo.key == data.OrnamentBagInfo.key)
				{
					this.SelectOrnamentDataItemInfo(j, rowData);
					return;
				}
			}
		}
		if (matchIndex >= this.gridOrnament.itemInfoCount)
		{
			matchIndex = this.gridOrnament.itemInfoCount - 1;
		}
		this.SelectOrnamentDataItemInfo(matchIndex, this.gridOrnament.itemInfoList[matchIndex].mDataBase as OrnamentDataInfo);
	}

	/// <summary>
	/// Stores the selection that UpdateOrnamentUI restores after each refresh, then highlights the
	/// row and shows its details.
	/// </summary>
	private void SelectOrnamentDataItemInfo(int index, OrnamentDataInfo info)
	{
		this.ornamentDetailPage.curSlectedOrnamentData = info;
		this.gridOrnament.SelectItem(index, false);
		this.ornamentDetailPage.showOrnmentGridItemDetail(info);
	}

	/// <summary>
	/// Unlike the artifact version, this builds a new list with the match first and assigns it
	/// through ref. The caller's variable then points to the new list, and that list is what
	/// reaches the grid.
	/// </summary>
	private void PopTargetEquipmentTop(ref List<EquipDataInfo> dataList, EquipDataInfo targetData)
	{
		if (targetData == null || dataList.Count < 2)
		{
			return;
		}
		EquipDataInfo equipDataInfo = null;
		foreach (EquipDataInfo current in dataList)
		{
			if (current.equipBagInfo.key == targetData.equipBagInfo.key)
			{
				equipDataInfo = current;
			}
		}
		if (equipDataInfo != null)
		{
			dataList.Remove(equipDataInfo);
			List<EquipDataInfo> list = new List<EquipDataInfo>();
			list.Add(equipDataInfo);
			list.AddRange(dataList);
			dataList = list;
		}
	}

	/// <summary>
	/// Same as PopTargetEquipmentTop, matching by the ornament's bag key and replacing the caller's
	/// list through ref.
	/// </summary>
	private void PopTargetOrnamentTop(ref List<OrnamentDataInfo> dataList, OrnamentDataInfo targetData)
	{
		if (targetData == null || dataList.Count < 2)
		{
			return;
		}
		OrnamentDataInfo ornamentDataInfo = null;
		foreach (OrnamentDataInfo current in dataList)
		{
			if (current.OrnamentBagInfo.key == targetData.OrnamentBagInfo.key)
			{
				ornamentDataInfo = current;
			}
		}
		if (ornamentDataInfo != null)
		{
			dataList.Remove(ornamentDataInfo);
			List<OrnamentDataInfo> list = new List<OrnamentDataInfo>();
			list.Add(ornamentDataInfo);
			list.AddRange(dataList);
			dataList = list;
		}
	}
}
