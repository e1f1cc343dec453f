/*
 * Keeps the static newbie-gift flag up to date for the main city. On start it registers for the
 * activity list and detail responses. When the list arrives it requests the details of the newbie
 * activity, and when those details arrive it sets the flag and asks the main city panel to rebuild
 * its top buttons.
 */
using UnityEngine;

public class YellowDiamondFunctionBtnCtrl : MonoBehaviour
{
	private void Start()
	{
		// Both callbacks stay registered until this object is destroyed.
		DynamicDataCenter.RequestData(EmDataType.OperationActivityShowList, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityListReceived), true);
		DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityDailReceived), true);
	}

	private void OnDestroy()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowList, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityListReceived));
		DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, new DynamicDataCenter.DataReceiveDelegate(this.OnActivityDailReceived));
	}

	public void OnActivityListReceived(params object[] args)
	{
		OperationActiviyData activityByTYpe = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.QQZONE_NEWBIE);
		if (activityByTYpe != null)
		{
			this.activityId = activityByTYpe.activityListData.activityId;
			ActivityCGMessage.CG_Show_ActivityDetail(this.activityId, true);
		}
	}

	public void OnActivityDailReceived(params object[] args)
	{
		OperationActiviyData operationActiviyData = null;
		// Only the first argument is read; if it is missing or not activity data, the call
		// returns.
		if (args.Length > 0)
		{
			operationActiviyData = (args[0] as OperationActiviyData);
		}
		if (operationActiviyData == null)
		{
			return;
		}
		// Detail responses for other activities also arrive here and are skipped.
		if (operationActiviyData.activityListData.type == (int)ActivityType.QQZONE_NEWBIE)
		{
			// The first item's rewardState 2 counts as gained (an empty item list counts as not
			// gained); this static is read by other screens.
			YellowDiamondFunctionBtnCtrl.isNewbieGiftGained = (operationActiviyData.activityItemDetail.activityItemBeanList.Count > 0 && operationActiviyData.activityItemDetail.activityItemBeanList[0].rewardState == 2);
			if (MainCityUIPanel.instance != null)
			{
				MainCityUIPanel.instance.ResetTopBtnGroup();
			}
		}
	}

	public static bool isNewbieGiftGained = false;

	private int activityId;
}
