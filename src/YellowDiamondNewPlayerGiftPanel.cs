/*
 * Runs the new-player gift panel around the first item of its activity. Opening requests the
 * details, each detail response redraws the rewards, lock marks and button sprites, and a reward
 * response closes the panel. The left button claims the gift for an eligible role or closes the
 * panel otherwise, and the right one opens the SDK payment flow.
 */
using System.Linq;
using UnityEngine;

public class YellowDiamondNewPlayerGiftPanel : UIPanelCtrlBase
{
	protected override void _OnOpen(params object[] objs)
	{
		// Both are cleared so clicks do nothing until fresh details arrive.
		this.activityData = null;
		this.activiyBean = null;
		OperationActiviyData activityByTYpe = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.QQZONE_NEWBIE);
		if (activityByTYpe == null)
		{
			UnityEngine.Debug.LogError("ActivityType.QQZONE_NEWBIE data is not exist");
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
		DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityDailReceived));
		DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityReward, new DynamicDataCenter.DataReceiveDelegate(this.OnRewardReceived));
	}

	private void SetData()
	{
		this.activityData = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.QQZONE_NEWBIE);
		// Needs a non-empty item list; otherwise the previous contents stay on screen.
		if (this.activityData == null || this.activityData.activityItemDetail == null || this.activityData.activityItemDetail.activityItemBeanList == null || !this.activityData.activityItemDetail.activityItemBeanList.Any())
		{
			return;
		}
		// Only the first item is used; any others are ignored.
		this.activiyBean = this.activityData.activityItemDetail.activityItemBeanList[0];
		this.awardGrid.ShowAwards(this.activiyBean.itemRewardList, false, false, 0f);
		// Lock marks appear once the gift is claimed (state 2).
		bool claimed = this.activiyBean.rewardState == 2;
		for (int i = 0; i < this.lockMarkArray.Length; i++)
		{
			this.lockMarkArray[i].SetActive(claimed);
		}
		RoleInfoBean roleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
		// Eligible roles see the get and renew sprites, others the know and open sprites.
		if (roleInfoBean.showYellowVipLevel > 0 && roleInfoBean.showYellowVipState > 2)
		{
			this.leftBtnSprite.spriteName = "btn_y_get";
			this.rightBtnSprite.spriteName = "btn_y_xufei";
		}
		else
		{
			this.leftBtnSprite.spriteName = "btn_y_know";
			this.rightBtnSprite.spriteName = "btn_y_kaitong";
		}
		this.leftBtnSprite.MakePixelPerfect();
		this.rightBtnSprite.MakePixelPerfect();
	}

	public void OnActivityDailReceived(params object[] args)
	{
		this.SetData();
	}

	public void OnRewardReceived(params object[] args)
	{
		// A reward response closes the panel. The call made at once on opening, after an earlier
		// reward, carries no reply.
		if (args == null || args.Length == 0)
		{
			return;
		}
		base.CloseClick();
	}

	public void OnLeftBtnClicked()
	{
		if (this.activiyBean == null)
		{
			return;
		}
		RoleInfoBean roleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
		if (roleInfoBean.showYellowVipLevel > 0 && roleInfoBean.showYellowVipState > 2)
		{
			// State 1 sends the claim, and the reward response that follows closes the panel.
			if (this.activiyBean.rewardState == 1)
			{
				ActivityCGMessage.CG_Get_ActivityReward(this.activityData.activityListData.activityId, this.activiyBean.activityItemId, 1, true);
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get("YellowDiamond_GainedReward"), true, "ffffff");
			}
		}
		else
		{
			// For a role that is not eligible, the left button shows the know sprite and only
			// closes the panel.
			base.CloseClick();
		}
	}

	public void OnRightBtnClicked()
	{
		if (this.activityData == null)
		{
			return;
		}
		// Both branches make the same payment call.
		if (RoleDataCenter.roleInfoData.roleInfoBean.showYellowVipLevel > 0)
		{
			QQGameHallSDK.mInstance.PayBlueVip();
		}
		else
		{
			QQGameHallSDK.mInstance.PayBlueVip();
		}
	}

	public UISprite leftBtnSprite;

	public UISprite rightBtnSprite;

	public AwardGridCtrl awardGrid;

	public GameObject[] lockMarkArray;

	private OperationActiviyData activityData;

	private ActivityItemBean activiyBean;
}
