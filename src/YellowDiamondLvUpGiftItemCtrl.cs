/*
 * Shows one level-up gift row: progress text, rewards, and two buttons whose sprites follow the
 * role's VIP level and state. The left button claims the row's reward when it is claimable, and
 * the right one opens the SDK payment flow. A claimed row hides its left button and shows the
 * already-got marker.
 */
using UnityEngine;

public class YellowDiamondLvUpGiftItemCtrl : UISuperGridItemCtrl
{
	public override void SetInfo(UISuperGridItemInfo data)
	{
		// Data of any other type leaves the row as it was.
		this.operationCondition = (data.mDataBase as OperationCondition);
		if (this.operationCondition == null)
		{
			return;
		}
		this.lvLabel.text = OperationActivityDataCenter.GetProgressText(this.operationCondition.activityItemBean);
		this.awardGrid.ShowAwards(this.operationCondition.activityItemBean.itemRewardList, false, false, 0f);
		RoleInfoBean roleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
		if (roleInfoBean.showYellowVipLevel > 0 && roleInfoBean.showYellowVipState > 2)
		{
			this.leftBtnSprite.spriteName = "btn_y_getaward";
		}
		else
		{
			this.leftBtnSprite.spriteName = "btn_y_get";
		}
		this.leftBtnSprite.MakePixelPerfect();
		// Both parts hold only when the state is above 2, so a state of 1 shows the open sprite.
		if (roleInfoBean.showYellowVipState > 0 && roleInfoBean.showYellowVipState > 2)
		{
			this.rightBtnSprite.spriteName = "btn_y_xufei";
		}
		else
		{
			this.rightBtnSprite.spriteName = "btn_y_kaitong";
		}
		this.rightBtnSprite.MakePixelPerfect();
		// A rewardState of 2 marks the reward as claimed.
		bool claimed = this.operationCondition.activityItemBean.rewardState == 2;
		this.leftBtnSprite.gameObject.SetActive(!claimed);
		this.alreadyGet.SetActive(claimed);
	}

	public void OnLeftBtnClicked()
	{
		if (this.operationCondition == null)
		{
			return;
		}
		if (this.operationCondition.activityItemBean == null)
		{
			return;
		}
		// Only state 1 sends a claim, using the activity id stored beside the item.
		if (this.operationCondition.activityItemBean.rewardState == 1)
		{
			ActivityCGMessage.CG_Get_ActivityReward(this.operationCondition.activityList.activityId, this.operationCondition.activityItemBean.activityItemId, 1, true);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("YellowDiamond_GainedReward"), true, "ffffff");
		}
	}

	public void OnRightBtnClicked()
	{
		if (this.operationCondition == null)
		{
			return;
		}
		if (this.operationCondition.activityItemBean == null)
		{
			return;
		}
		// Skipped when no SDK instance exists.
		if (QQGameHallSDK.mInstance != null)
		{
			QQGameHallSDK.mInstance.PayBlueVip();
		}
	}

	public UILabel lvLabel;

	public AwardGridCtrl awardGrid;

	public GameObject alreadyGet;

	public UISprite leftBtnSprite;

	public UISprite rightBtnSprite;

	private OperationCondition operationCondition;
}
