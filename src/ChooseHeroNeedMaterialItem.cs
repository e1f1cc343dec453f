/*
 * Shows one material slot that needs a set number of heroes: the hero's camp icon, star row and
 * portrait, plus a "selected / needed" counter. The slot stays grey until the count is exactly
 * reached. SetInfo must run first. It resolves camp, icon and star (from the hero template when a
 * hero id is given), draws them once through SetOnceData, then draws the counter. RefreshInfo
 * swaps in a new selection list and redraws only the counter, and RefreshRedPoint resets the
 * attached red-point control.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChooseHeroNeedMaterialItem : MonoBehaviour
{
	public UIImageCtrl iconSprite;

	public UISprite iconMask;

	public UILabel numText;

	public UISprite materialType;

	public HeroStarQualityCtrl materialStar;

	public GameObject canAddObj;

	public UIRedPointHeroCompound redPointCtrl;

	public int m_heroId;

	public int m_heroIcon;

	public int m_heroCamp;

	public int m_heroStar;

	public int m_needNum;

	public List<long> m_selectedList;

	public int m_index;

	/// <summary>
	/// Image ids passed to SetImage when no specific hero is set: the first when the star is below
	/// 5, the second otherwise.
	/// </summary>
	private int lessFourStar = 9002014;

	private int moreFiveStar = 9002015;

	/// <summary>
	/// NGUI colour tag put before the counter only when the selection count equals the need.
	/// </summary>
	private string m_itemFullNumColor = "[4dff30]";

	public void SetInfo(int heroId, int heroCamp, int heroStar, int needNum, List<long> selectedList, int index)
	{
		this.m_heroId = heroId;
		// With a hero id, the heroCamp and heroStar arguments are ignored; if the template lookup
		// returns null, the previous camp, icon and star values stay.
		if (this.m_heroId != 0)
		{
			HeroTemplateVO templateVO = HeroTemplateVODataCenter.GetTemplateVO(this.m_heroId, true);
			if (templateVO != null)
			{
				this.m_heroCamp = templateVO.campType;
				this.m_heroIcon = templateVO.piture;
				this.m_heroStar = templateVO.star;
			}
		}
		else
		{
			this.m_heroCamp = heroCamp;
			this.m_heroIcon = 0;
			this.m_heroStar = heroStar;
		}
		this.m_needNum = needNum;
		this.m_selectedList = selectedList;
		this.m_index = index;
		this.SetOnceData();
		this.SetNum();
		if (this.redPointCtrl != null)
		{
			// The red point gets the raw arguments, not the template values resolved above.
			this.redPointCtrl.SetInfo(new HeroCompoundRedPointData(EnumHeroCompoundRedPointType.Type_Material, needNum, heroId, heroCamp, heroStar));
		}
	}

	private void SetOnceData()
	{
		MUtils.GetHeroCampIconName(this.m_heroCamp, this.materialType);
		this.materialStar.SetStar(this.m_heroStar);
		if (this.m_heroId != 0)
		{
			this.iconSprite.SetImage(this.m_heroIcon);
		}
		else
		{
			this.iconSprite.SetImage((this.m_heroStar < 5) ? this.lessFourStar : this.moreFiveStar);
		}
	}

	public void RefreshInfo(List<long> selectedList)
	{
		this.m_selectedList = selectedList;
		this.SetNum();
	}

	private void SetNum()
	{
		// A null list counts as 0. Example: 2 selected of 3 gives "2 / 3" with no tag, shows the
		// add marker and greys icon, camp and stars. 3 of 3 adds the tag, hides the marker and
		// removes the grey. Only exact equality counts as full, so 4 of 3 stays grey.
		int selectedCount = (this.m_selectedList != null) ? this.m_selectedList.Count : 0;
		this.numText.text = string.Format("{0}{1} / {2}", (selectedCount == this.m_needNum) ? this.m_itemFullNumColor : string.Empty, selectedCount, this.m_needNum);
		this.canAddObj.gameObject.SetActive(selectedCount != this.m_needNum);
		this.iconSprite.gray = (selectedCount != this.m_needNum);
		this.materialType.gray = (selectedCount != this.m_needNum);
		this.materialStar.SetStarGrey(selectedCount != this.m_needNum);
	}

	public void RefreshRedPoint(List<long> ignoreList = null)
	{
		if (this.redPointCtrl != null)
		{
			this.redPointCtrl.Reset(ignoreList);
		}
	}
}
