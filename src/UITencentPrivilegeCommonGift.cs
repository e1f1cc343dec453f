/*
 * Shows the first activity item of an OperationActiviyData: its reward grid, one of three button
 * states chosen by rewardState, and an optional progress title. The reward button later requests
 * that same item's reward.
 */
using UnityEngine;

public class UITencentPrivilegeCommonGift : MonoBehaviour
{
	public AwardGridCtrl awardGrid = null;
	public GameObject getBtn = null;
	public GameObject nooverBtn = null;
	public GameObject overBtn = null;
	public UILabel lblTitle = null;

	private OperationActiviyData activityData = null;

	public void OnOpen (OperationActiviyData baseData)
	{
		gameObject.SetActive(true);
		activityData = baseData;

		// Only the first item is used; with an empty list, the panel keeps whatever it showed
		// before.
		if (baseData.activityItemDetail.activityItemBeanList.Count > 0)
		{
			ActivityItemBean activityItemData = baseData.activityItemDetail.activityItemBeanList[0];

			awardGrid.ShowAwards (activityItemData.itemRewardList, false, false, 0f);
			// All three buttons are hidden first, so exactly one stays visible after the
			// rewardState check.
			getBtn.gameObject.SetActive(false);
			overBtn.gameObject.SetActive(false);
			nooverBtn.gameObject.SetActive(false);
			if (activityItemData.rewardState == 2)
			{
				overBtn.gameObject.SetActive(true);
			}
			else if (activityItemData.rewardState == 1)
			{
				getBtn.gameObject.SetActive(true);
			}
			else
			{
				nooverBtn.gameObject.SetActive(true);
			}

			if(lblTitle != null)
			{
				lblTitle.text = OperationActivityDataCenter.GetProgressText(activityItemData);
			}
		}
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	public void OnRewardBtnClick()
	{
		// activityData is set only by OnOpen, so OnOpen must run before this handler. An empty
		// list sends nothing.
		if (activityData.activityItemDetail.activityItemBeanList.Count > 0)
		{
			ActivityCGMessage.CG_Get_ActivityReward(activityData.activityListData.activityId, activityData.activityItemDetail.activityItemBeanList[0].activityItemId, 0, true);
		}
	}
}
