/*
 * Runs the level-up gift panel. Opening requests the activity details and registers one handler
 * for both detail and reward responses, so a claimed reward also rebuilds the list. SetData wraps
 * each activity item with the shared activity header into an OperationCondition, sorts them and
 * hands them to the grid, where each row is a YellowDiamondLvUpGiftItemCtrl.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class YellowDiamondLvUpGiftPanel : UIPanelCtrlBase
{
	protected override void _OnOpen(params object[] objs)
	{
		this.activityData = null;
		OperationActiviyData activityByTYpe = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.QQZONE_UPGRADE);
		if (activityByTYpe == null)
		{
			UnityEngine.Debug.LogError("ActivityType.QQZONE_DAILY data is not exist");
			return;
		}
		ActivityCGMessage.CG_Show_ActivityDetail(activityByTYpe.activityListData.activityId, true);
		DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityDailReceived), true);
		// Reward responses reuse the detail handler, so the rows refresh their claimed state.
		DynamicDataCenter.RequestData(EmDataType.OperationActivityReward, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityDailReceived), true);
	}

	protected override void _OnResume()
	{
	}

	protected override void _OnPause()
	{
	}

	protected override void _OnClose()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityDailReceived));
		// These must match the delegates registered on open, which both point at the detail
		// handler.
		DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityReward, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityDailReceived));
	}

	private void SetData()
	{
		this.activityData = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.QQZONE_UPGRADE);
		if (this.activityData == null)
		{
			return;
		}
		if (this.activityData.activityItemDetail == null)
		{
			return;
		}
		List<ActivityItemBean> activityItemBeanList = this.activityData.activityItemDetail.activityItemBeanList;
		List<OperationCondition> list = new List<OperationCondition>();
		foreach (ActivityItemBean activityItemBean in activityItemBeanList)
		{
			OperationCondition operationCondition = new OperationCondition();
			operationCondition.activityItemBean = activityItemBean;
			// Each row carries the activity header so its claim button can send the activity id.
			operationCondition.activityList = this.activityData.activityListData;
			list.Add(operationCondition);
		}
		// Ordered by OperationCondition's own default comparison.
		list.Sort();
		this.superGrid.SetInfoList<OperationCondition>(list, this.itemPrefab.gameObject, false, true);
	}

	public void OnActivityDailReceived(params object[] args)
	{
		this.SetData();
	}

	public void OnRewardReceived(params object[] args)
	{
	}

	public YellowDiamondLvUpGiftItemCtrl itemPrefab;

	public UISuperGrid superGrid;

	private OperationActiviyData activityData;
}
