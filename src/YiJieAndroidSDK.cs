/*
 * Implements BasePlatform for the YiJie Android SDK by forwarding each call to YiJieGameSdk, and
 * only when running on Android, so on other platforms these calls do nothing. pxPlatformSwitchUser
 * is the one call made without that check. Payment sets the product name from monthCard and sends
 * the price multiplied by 100, and the login request is delegated to YiJieCallbackMessage.
 */
using UnityEngine;


public class YiJieAndroidSDK : BasePlatform
{
	public const string PAY_CALLBACK_URL = "";
	public override void pxPlatformInit() 
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			YiJieGameSdk.initSDK (string.Empty, string.Empty);
		}
	}
	public override void pxPlatformLogin() 
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			YiJieGameSdk.login ();
		}
	}
	public override void pxPlatformLogout() 
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			YiJieGameSdk.logout ();
		}
	}
	public override void pxPlatformExit() 
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			YiJieGameSdk.exit ();
		}
	}
	public override void pxPlatformCenter() 
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			YiJieGameSdk.openUserCenter ();
		}
	}
	public override void pxPlatformSwitchUser()
	{
		// Unlike the other overrides, this call is made on every platform.
		YiJieGameSdk.openSwitchAccount ();
	}
	public override void pxPlatformPayRMB(int price, string paramBillNo,string productName,string paramRoleId, int zoneID, string productID, int awardYuanBao,int monthCard) 
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			
			Debug.Log("yijie SDK pxPlatformPayRMB "+price+" "+paramBillNo);

			// Each branch sets awardYuanBao to 1; monthCard 1, 3 and 2 give fixed names, and any
			// other value gives a default name.
			if (monthCard == 1)
			{
				awardYuanBao = 1;
				productName = "月卡";
			}
			else if (monthCard == 3)
			{
				awardYuanBao = 1;
				productName = "周卡";
			}
			else if (monthCard == 2)
			{
				awardYuanBao = 1;
				productName = "永久卡";
			}else
			{
				awardYuanBao = 1;
				productName = "元宝";
			}

			// The price is multiplied by 100 before it is sent, so a price of 6 goes out as 600.
			YiJieGameSdk.Pay(productName,awardYuanBao, price*100, paramBillNo, string.Empty);

		}
	}
	public override void pxUserLoginCenterServer()
	{
        YiJieCallbackMessage.SendYiJieLoginResultToServer();
	}
}
