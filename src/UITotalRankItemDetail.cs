/*
 * Runs one collapsible group in the total-ranking tab list. It labels the group from a rank
 * template, or, for the null entry that UITotalRankingPanel puts at the head of its list, from the
 * player's arena level. SetSelectedState switches between the highlighted and normal looks. A
 * sub-tab index, combined with the player's rankLv, is turned into one concrete ERankingType and
 * passed to UITotalRankingPanel.Instance.OnTabSelected, so the panel must be open and set as the
 * instance first.
 */
using UnityEngine;
using System.Collections.Generic;
public class UITotalRankItemDetail : UICollapsibleListItemCtrlBase
{

	public UILabel lightNameLabel;
	public UILabel darkNameLabel;
	public GameObject selectBg;
	public GameObject normalBg;
	
	public UITabCtrl tabCtrl;
	
	/// <summary>
	/// Read by the panel when this group is clicked, and handed to its OnTabSelected.
	/// </summary>
	public ERankingType rankingType;

	/// <summary>
	/// userData must be the List&lt;RankTemplateVO&gt; that the list control was given. itemIndex
	/// indexes that list directly.
	/// </summary>
	public override void SetData (int itemIndex, object userData)
	{
		List<RankTemplateVO> templateList = (List<RankTemplateVO>)userData;
		
		// The null head entry stands for the arena group. rankLv 1, 2 or 3 picks the title key.
		// Any other value leaves both labels as they were.
		if(templateList[itemIndex] == null)
		{
			rankingType = ERankingType.None;
			switch (RoleDataCenter.roleInfoData.roleWarBean.rankLv)
			{
			case 1:
				string label = StormLocalization.Get("Arena_RankTitle_L");
                darkNameLabel.text = label;
                lightNameLabel.text = label;
				break;
			case 2: 
                label = StormLocalization.Get("Arena_RankTitle_M");
                darkNameLabel.text = label;
                lightNameLabel.text = label;
				break;
			case 3:
                label = StormLocalization.Get("Arena_RankTitle_H");
                darkNameLabel.text = label;
                lightNameLabel.text = label;
				break;
			}
			return;
		}
		
		
		
		// rankType is cast straight to ERankingType, so the template values must match the enum
		// values.
		rankingType = (ERankingType)templateList[itemIndex].rankType;
		
		// The same localized name goes on both labels, so either look shows it.
		string TemplateName = StormLocalization.Get( templateList[itemIndex].rankNameID);
		
		lightNameLabel.text = TemplateName;
		darkNameLabel.text = TemplateName;
	}

	/// <summary>
	/// Exactly one of each pair (background, label) is visible: true shows the selected background
	/// and the light label.
	/// </summary>
	public void SetSelectedState (bool tf)
	{
		selectBg.SetActive(tf);
		normalBg.SetActive(!tf);
		
		lightNameLabel.gameObject.SetActive(tf);
		darkNameLabel.gameObject.SetActive(!tf);
		
		
	}

	/// <summary>
	/// The player's rankLv picks the tier and the sub-tab index picks the board. For example,
	/// rankLv 2 with tab 3 sends EquipMiddleRanking. A rankLv outside 1..3 does nothing.
	/// </summary>
	public void OnTabSelected(int tempSelectID)
	{
		
		switch (RoleDataCenter.roleInfoData.roleWarBean.rankLv)
		{
		case 1:
			ShowLowRanking(tempSelectID);
			break;
		case 2:
			ShowMiddleRanking(tempSelectID);
			break;
		case 3:
			ShowAdvanceRanking(tempSelectID);
			break;
		default:
			break;
			
		}
	}
	
	void ShowLowRanking(int tempSelectID)
	{
		// Tabs 0 to 5 map, in order, to fight power, PvE stars, hero fight, equipment, ornament
		// and PvP. Other indexes send nothing. The middle and advanced methods keep this same
		// order.
		switch (tempSelectID)
		{
		case 0:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.FightPowerLowRanking);
			break;
		case 1:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PveStarsLowRanking);
			break;
		case 2:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.HeroFightLowRanking);
			break;
		case 3:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.EquipLowRanking);
			break;
		case 4:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.OrnamentLowRanking);
			break;
		case 5:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PvpLowRanking);
			break;
		}
	}
	
	void ShowMiddleRanking(int tempSelectID)
	{
		switch (tempSelectID)
		{
		case 0:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.FightPowerMiddleRanking);
			break;
		case 1:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PveStarsMiddleRanking);
			break;
		case 2:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.HeroFightMiddleRanking);
			break;
		case 3:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.EquipMiddleRanking);
			break;
		case 4:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.OrnamentMiddleRanking);
			break;
		case 5:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PvpMiddleRanking);
			break;
		}
	}
	
	void ShowAdvanceRanking(int tempSelectID)
	{
		switch (tempSelectID)
		{
		case 0:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.FightPowerAdvanceRanking);
			break;
		case 1:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PveStarsAdvanceRanking);
			break;
		case 2:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.HeroFightAdvanceRanking);
			break;
		case 3:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.EquipAdvanceRanking);
			break;
		case 4:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.OrnamentAdvanceRanking);
			break;
		case 5:
			UITotalRankingPanel.Instance.OnTabSelected(ERankingType.PvpAdvanceRanking);
			break;
		}
	}
}
