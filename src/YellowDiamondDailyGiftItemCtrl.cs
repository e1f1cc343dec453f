/*
 * Shows one daily gift row: up to three reward icons, each with its count appended to its name,
 * plus a VIP image picked by the item's id. Slots past the end of the reward list are hidden, so a
 * two-reward item hides the third slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class YellowDiamondDailyGiftItemCtrl : UISuperGridItemCtrl
{
	public override void SetInfo(UISuperGridItemInfo data)
	{
		this.activityBean = (data.mDataBase as ActivityItemBean);
		this.ShowItem(this.item1Ctrl, 0, this.activityBean.itemRewardList);
		this.ShowItem(this.item2Ctrl, 1, this.activityBean.itemRewardList);
		this.ShowItem(this.item3Ctrl, 2, this.activityBean.itemRewardList);
		this.vipImageCtrl.SetImage(UIBlueDiamondCtrl.GetYellowVIPImageID(this.activityBean.activityItemId, 0));
	}

	private void ShowItem(UIIconCtrl iconCtrl, int dataIndex, List<RewardData> dataList)
	{
		// An index past the end hides the slot and skips it.
		if (dataIndex >= dataList.Count)
		{
			iconCtrl.gameObject.SetActive(false);
			return;
		}
		iconCtrl.gameObject.SetActive(true);
		RewardData rewardData = dataList[dataIndex];
		iconCtrl.SetInfo(rewardData.rewardId, rewardData.rewardKind, rewardData.rewardCount, null, true);
		UILabel lblName = iconCtrl.lblName;
		// Runs after SetInfo wrote the name, so the count is appended to it, e.g. " x5".
		lblName.text = lblName.text + " x" + rewardData.rewardCount;
	}

	public UIIconCtrl item1Ctrl;

	public UIIconCtrl item2Ctrl;

	public UIIconCtrl item3Ctrl;

	public UIImageCtrl vipImageCtrl;

	private ActivityItemBean activityBean;
}
