/*
 * Counts down to the server's uniform refresh; when the count ends, it requests server time once
 * and restarts.
 */
using UnityEngine;

public class UIRefreshTimeCountDownCtrl : MonoBehaviour
{

	public UITextAndCountDownCtrl timeCtrl;

	bool hasRequested = false;

	void Start()
	{
		RefreshCountDown();
	}

	void RefreshCountDown()
	{
		// Remaining time is the refresh countdown minus the time passed since the last time
		// message, e.g. 600 - (1300 - 1000) = 300.
		long time = SystemDataCenter.GetServerUniformRefreshCountDown() - (SystemDataCenter.GetServerTime() - SystemDataCenter.receiveSerTimeMsgSerTime);

		if(time > 0)
		{
			hasRequested = false;
		}

		timeCtrl.StartCountDown(time, gameObject, "CountDownOver");
	}

	void CountDownOver()
	{
		// Allows only one time request until a positive countdown is seen again, so repeated
		// restarts at or below zero send no further requests.
		if(!hasRequested)
		{
			SystemDataCenter.refreshCountDown = 0;
			SystemCGMessage.CG_Sys_GetTime(true);
			hasRequested = true;
		}

		RefreshCountDown();
	}
}
