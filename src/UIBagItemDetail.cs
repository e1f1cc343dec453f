/*
 * Draws one bag grid cell for four kinds of data: item, equipment, equipment fragment or hero
 * fragment, chosen by the runtime type of the cell data. Each branch sets the icon and records
 * itemId and itemType on it. It also shows or hides the star, hero star, camp, progress and count
 * widgets, each null-checked so a cell prefab may leave them out. The cell ends every SetInfo
 * deselected, and SetSelectedState shows the highlight only when data is present.
 */
using UnityEngine;

public class UIBagItemDetail : UISuperGridItemCtrl
{
	public object dataBass;

	public UIIconCtrl iconCtrl;

	public UISprite selectSpr;

	public UISprite star;

	public UISprite heroStar;

	public UISprite campType;

	public UISliderEx heroFragProgress;

	public UILabel heroFragProgressLbl;

	public UILabel normalCountLbl;

	/// <summary>
	/// Set from the sale flag for items and equipment; the fragment and hero fragment branches
	/// leave the previous value in place.
	/// </summary>
	public bool isCansell;

	/// <summary>
	/// The star count is appended to build the sprite name, so 3 gives equipment_star03.
	/// </summary>
	private string starName = "equipment_star0";

	private string heroStarName = "herostar_0";

	/// <summary>
	/// Stores the raw data first so SetSelectedState can recognise an empty cell. In each branch a
	/// missing template falls back to SetNone and hides the star widgets.
	/// </summary>
	public override void SetInfo(UISuperGridItemInfo data)
	{
		this.dataBass = data.mDataBase;
		if (data.mDataBase is ItemDataInfo)
		{
			ItemDataInfo itemDataInfo = data.mDataBase as ItemDataInfo;
			if (itemDataInfo.itemTemplateVO != null)
			{
				this.iconCtrl.SetItemWithOutName(itemDataInfo);
				this.iconCtrl.itemId = itemDataInfo.itemTemplateVO.itmeID;
				this.iconCtrl.itemType = (int)EItemType.NormalItem;
				if (itemDataInfo.itemTemplateVO.isSale > 0)
				{
					this.isCansell = true;
				}
				else
				{
					this.isCansell = false;
				}
			}
			else
			{
				this.iconCtrl.SetNone();
			}
			if (this.star != null)
			{
				this.star.gameObject.SetActive(false);
			}
			if (this.heroStar != null)
			{
				this.heroStar.gameObject.SetActive(false);
			}
			if (this.campType != null)
			{
				this.campType.gameObject.SetActive(false);
			}
			if (this.heroFragProgress != null)
			{
				this.heroFragProgress.gameObject.SetActive(false);
			}
			if (this.normalCountLbl != null)
			{
				this.normalCountLbl.gameObject.SetActive(true);
			}
		}
		else if (data.mDataBase is EquipDataInfo)
		{
			EquipDataInfo equipDataInfo = data.mDataBase as EquipDataInfo;
			if (equipDataInfo.equipTemplateVO != null)
			{
				this.iconCtrl.SetInfoWithJudge(null, equipDataInfo.equipBagInfo.count, equipDataInfo.equipTemplateVO.piture, equipDataInfo.equipTemplateVO.grade, 0, null, equipDataInfo.equipTemplateVO.isGold == 1, equipDataInfo.equipTemplateVO.equipID > 99999, -1, true);
				this.iconCtrl.itemId = equipDataInfo.equipTemplateVO.equipID;
				this.iconCtrl.itemType = (int)EItemType.EquipmentAndDebris;
				this.isCansell = (equipDataInfo.equipTemplateVO.sell > 0);
				if (this.star != null)
				{
					this.star.gameObject.SetActive(true);
					this.star.spriteName = this.starName + equipDataInfo.equipTemplateVO.star;
				}
			}
			else
			{
				this.iconCtrl.SetNone();
				if (this.star != null)
				{
					this.star.gameObject.SetActive(false);
				}
			}
			if (this.heroStar != null)
			{
				this.heroStar.gameObject.SetActive(false);
			}
			if (this.campType != null)
			{
				this.campType.gameObject.SetActive(false);
			}
			if (this.heroFragProgress != null)
			{
				this.heroFragProgress.gameObject.SetActive(false);
			}
			if (this.normalCountLbl != null)
			{
				this.normalCountLbl.gameObject.SetActive(true);
			}
		}
		else if (data.mDataBase is FragmentDataInfo)
		{
			FragmentDataInfo fragmentDataInfo = data.mDataBase as FragmentDataInfo;
			if (fragmentDataInfo.fragmentTemplateVO != null)
			{
				this.iconCtrl.SetFragmentWithOutName(fragmentDataInfo);
				this.iconCtrl.itemId = fragmentDataInfo.fragmentTemplateVO.equipID;
				this.iconCtrl.itemType = (int)EItemType.EquipmentAndDebris;
				if (this.star != null)
				{
					this.star.gameObject.SetActive(fragmentDataInfo.fragmentTemplateVO.star > 0);
					if (fragmentDataInfo.fragmentTemplateVO.star > 0)
					{
						this.star.spriteName = this.starName + fragmentDataInfo.fragmentTemplateVO.star;
					}
				}
			}
			else
			{
				this.iconCtrl.SetNone();
				if (this.star != null)
				{
					this.star.gameObject.SetActive(false);
				}
			}
			if (this.heroStar != null)
			{
				this.heroStar.gameObject.SetActive(false);
			}
			if (this.campType != null)
			{
				this.campType.gameObject.SetActive(false);
			}
			if (this.heroFragProgress != null)
			{
				this.heroFragProgress.gameObject.SetActive(false);
			}
			if (this.normalCountLbl != null)
			{
				this.normalCountLbl.gameObject.SetActive(true);
			}
		}
		else if (data.mDataBase is HeroDebrisData)
		{
			HeroDebrisData heroDebrisData = data.mDataBase as HeroDebrisData;
			if (heroDebrisData.heroDebrisTmpl == null)
			{
				// A missing hero fragment template is looked up by fragment ID and written back
				// onto the data object, so the lookup happens once per data object.
				heroDebrisData.heroDebrisTmpl = HeroFragmentTemplateVODataCenter.GetTemplateVO(heroDebrisData.heroDebrisServerData.heroFragmentId, true);
			}
			if (heroDebrisData.heroDebrisTmpl != null)
			{
				this.iconCtrl.SetInfoWithJudge(null, heroDebrisData.heroDebrisServerData.count, heroDebrisData.heroDebrisTmpl.piture, 8, 0, null, false, true, -1, true);
				this.iconCtrl.itemId = heroDebrisData.heroDebrisTmpl.heroID;
				// Fragments with a non-zero herocampType are typed HeroDebrisNotSingle; all others
				// are typed HeroDebris.
				this.iconCtrl.itemType = ((heroDebrisData.heroDebrisTmpl.herocampType != 0) ? (int)EItemType.HeroDebrisNotSingle : (int)EItemType.HeroDebris);
				if (this.star != null)
				{
					this.star.gameObject.SetActive(false);
				}
				if (this.heroStar != null)
				{
					this.heroStar.gameObject.SetActive(heroDebrisData.heroDebrisTmpl.star > 0);
					if (heroDebrisData.heroDebrisTmpl.star > 0)
					{
						this.heroStar.spriteName = this.heroStarName + heroDebrisData.heroDebrisTmpl.star;
					}
				}
				if (this.campType != null)
				{
					this.campType.gameObject.SetActive(true);
					MUtils.GetHeroCampIconName(heroDebrisData.heroDebrisTmpl.campType, this.campType);
				}
				if (this.heroFragProgress != null)
				{
					this.heroFragProgress.gameObject.SetActive(true);
				}
				this.SetProgressValue(heroDebrisData.heroDebrisServerData.count, heroDebrisData.heroDebrisTmpl.synthesis);
			}
			else
			{
				this.iconCtrl.SetNone();
				if (this.star != null)
				{
					this.star.gameObject.SetActive(false);
				}
				if (this.heroStar != null)
				{
					this.heroStar.gameObject.SetActive(false);
				}
				if (this.campType != null)
				{
					this.campType.gameObject.SetActive(false);
				}
				if (this.heroFragProgress != null)
				{
					this.heroFragProgress.gameObject.SetActive(false);
				}
			}
			// Hero fragments show their count through the progress bar and label instead of the
			// count label.
			if (this.normalCountLbl != null)
			{
				this.normalCountLbl.gameObject.SetActive(false);
			}
		}
		this.SetSelectedState(false);
	}

	/// <summary>
	/// Toggles the highlight directly, skipping the data check and the base selection state that
	/// SetSelectedState updates.
	/// </summary>
	public void SetSelect(bool isChoose)
	{
		this.selectSpr.gameObject.SetActive(isChoose);
	}

	/// <summary>
	/// Turns the highlight on only for a cell holding data, and touches the sprite only when its
	/// state changes. The base state is updated in every case.
	/// </summary>
	public override void SetSelectedState(bool tf)
	{
		if (tf && this.dataBass != null && !this.selectSpr.gameObject.activeSelf)
		{
			this.selectSpr.gameObject.SetActive(true);
		}
		else if (!tf && this.selectSpr.gameObject.activeSelf)
		{
			this.selectSpr.gameObject.SetActive(false);
		}
		base.SetSelectedState(tf);
	}

	/// <summary>
	/// Fills the bar with owned over required and the label with both numbers, so 7 and 10 give 0.7
	/// and "7 / 10".
	/// </summary>
	public void SetProgressValue(int min, int max)
	{
		if (this.heroFragProgress != null)
		{
			this.heroFragProgress.value = min * 1f / max;
		}
		if (this.heroFragProgressLbl != null)
		{
			this.heroFragProgressLbl.text = string.Format("{0} / {1}", min, max);
		}
	}
}
