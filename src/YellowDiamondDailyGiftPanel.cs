/*
 * Runs the daily gift panel. Opening asks the server for the activity's details and registers
 * callbacks, and each detail response rebuilds the screen through SetData. SetData splits the
 * items by id into the daily grid (ids of 8 or less), an annual item (9) and another item (10),
 * and picks button sprites from the role's VIP level and state. The button handlers need
 * activityData and annualBean from SetData, so they do nothing before the first response. Closing
 * removes both callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class YellowDiamondDailyGiftPanel : UIPanelCtrlBase
{
	protected override void _OnOpen(params object[] objs)
	{
		// Cleared so that button clicks are ignored until fresh data arrives.
		this.activityData = null;
		OperationActiviyData activityByTYpe = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.QQZONE_DAILY);
		// Without the activity, no request is sent and no callback is registered.
		if (activityByTYpe == null)
		{
			UnityEngine.Debug.LogError("ActivityType.QQZONE_DAILY data is not exist");
			return;
		}
		ActivityCGMessage.CG_Show_ActivityDetail(activityByTYpe.activityListData.activityId, true);
		DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityDailReceived), true);
		DynamicDataCenter.RequestData(EmDataType.OperationActivityReward, new DynamicDataCenter.DataReceiveDelegate(this.OnRewardReceived), true);
	}

	protected override void _OnResume()
	{
	}

	protected override void _OnPause()
	{
	}

	protected override void _OnClose()
	{
		// Delegate removal matches by target and method, so these new instances remove the ones
		// added on open.
		DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityDailReceived));
		DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityReward, new DynamicDataCenter.DataReceiveDelegate(this.OnRewardReceived));
	}

	private void Update()
	{
		// When testbtn is switched on, the next frame copies vip and status into the role data
		// once and switches the flag off again.
		if (!this.testbtn)
		{
			return;
		}
		this.testbtn = false;
		RoleDataCenter.roleInfoData.roleInfoBean.showYellowVipLevel = this.vip;
		RoleDataCenter.roleInfoData.roleInfoBean.showYellowVipState = this.status;
	}

	private void SetData()
	{
		this.activityData = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.QQZONE_DAILY);
		if (this.activityData == null || this.activityData.activityItemDetail == null)
		{
			return;
		}
		List<ActivityItemBean> list = new List<ActivityItemBean>();
		foreach (ActivityItemBean activityItemBean in this.activityData.activityItemDetail.activityItemBeanList)
		{
			// Items with ids above 10 are dropped.
			if (activityItemBean.activityItemId <= 8)
			{
				list.Add(activityItemBean);
			}
			else if (activityItemBean.activityItemId == 9)
			{
				this.annualBean = activityItemBean;
			}
			else if (activityItemBean.activityItemId == 10)
			{
				this.luxuryBean = activityItemBean;
			}
		}
		this.superGrid.SetInfoList<ActivityItemBean>(list, this.itemPrefab.gameObject, false, true);
		// Needs an item with id 9 in the list.
		this.yearAward.ShowAwards(this.annualBean.itemRewardList, false, false, 0f);
		RoleInfoBean roleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
		// A level above 0 together with a state above 2 counts as eligible to claim; the other
		// yellow diamond screens use the same test.
		if (roleInfoBean.showYellowVipLevel > 0 && roleInfoBean.showYellowVipState > 2)
		{
			this.leftBtnSprite.spriteName = "btn_y_get";
		}
		else
		{
			this.leftBtnSprite.spriteName = "btn_y_kaitong";
		}
		// Tests bit value 128 of the state: a state of 130 shows the claim sprite and a state of 2
		// does not.
		if ((roleInfoBean.showYellowVipState & 128) == 128)
		{
			this.rightBtnSprite.spriteName = "btn_y_get";
		}
		else
		{
			this.rightBtnSprite.spriteName = "btn_y_kaitongyear";
		}
		// Resizes each sprite to the native size of its new image.
		this.leftBtnSprite.MakePixelPerfect();
		this.rightBtnSprite.MakePixelPerfect();
	}

	public void OnActivityDailReceived(params object[] args)
	{
		this.SetData();
	}

	public void OnRewardReceived(params object[] args)
	{
	}

	public void OnLeftBtnClicked()
	{
		if (this.activityData == null)
		{
			return;
		}
		RoleInfoBean roleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
		if (roleInfoBean.showYellowVipLevel > 0 && roleInfoBean.showYellowVipState > 2)
		{
			ActivityItemBean activityItemBean = null;
			foreach (ActivityItemBean activityItemBean2 in this.activityData.activityItemDetail.activityItemBeanList)
			{
				// The daily item whose id equals the current VIP level is the one claimed, e.g.
				// level 3 claims item 3.
				if (activityItemBean2.activityItemId == RoleDataCenter.roleInfoData.roleInfoBean.showYellowVipLevel)
				{
					activityItemBean = activityItemBean2;
					break;
				}
			}
			// rewardState 1 means claimable; any other state only shows the already-gained tip.
			if (activityItemBean.rewardState == 1)
			{
				ActivityCGMessage.CG_Get_ActivityReward(this.activityData.activityListData.activityId, activityItemBean.activityItemId, 1, true);
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get("YellowDiamond_GainedReward"), true, "ffffff");
			}
		}
		else
		{
			// A role that is not eligible gets the SDK payment flow instead.
			QQGameHallSDK.mInstance.PayBlueVip();
		}
	}

	public void OnRightBtnClicked()
	{
		if (this.activityData == null)
		{
			return;
		}
		int showYellowVipState = RoleDataCenter.roleInfoData.roleInfoBean.showYellowVipState;
		if ((showYellowVipState & 128) == 128)
		{
			// Claims the annual item kept by SetData.
			if (this.annualBean.rewardState == 1)
			{
				ActivityCGMessage.CG_Get_ActivityReward(this.activityData.activityListData.activityId, this.annualBean.activityItemId, 1, true);
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get("YellowDiamond_GainedReward"), true, "ffffff");
			}
		}
		else
		{
			QQGameHallSDK.mInstance.PayYearVip();
		}
	}

	private void HideWarning()
	{
		UnityEngine.Debug.Log(this.luxuryBean.activityItemId);
	}

	public YellowDiamondDailyGiftItemCtrl itemPrefab;

	public UISuperGrid superGrid;

	public AwardGridCtrl yearAward;

	public UISprite leftBtnSprite;

	public UISprite rightBtnSprite;

	private OperationActiviyData activityData;

	private ActivityItemBean annualBean;

	private ActivityItemBean luxuryBean;

	public int vip;

	public int status;

	public bool testbtn;
}
