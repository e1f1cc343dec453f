/*
 * Implements the BasePlatform hooks by forwarding to SkyLineGameSdk. On Android,
 * DownloadManager.SkyLinePlateformID picks the store: "0", "1" and "2" choose the Google Play,
 * OneStore and Cultureland setup and pay calls, and any other value does nothing. iOS payment goes
 * to the separate iOS pay call. Logout and the user ID, name and login-state hooks have no effect.
 */
using System.Security.Cryptography;

public class SkyLinePlatformSDK : BasePlatform
{
	//平台初始化
	public override void pxPlatformInit()
	{
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			switch (DownloadManager.SkyLinePlateformID)
			{
				case "0":
					SkyLineGameSdk.GooglePlaySDKInit();
					break;
				case "1":
					SkyLineGameSdk.OneStoreSDKInit();
					break;
				case "2":
					SkyLineGameSdk.CulturelandSDKInit();
					break;
			}
		}
	}

	//平台登录
	public override void pxPlatformLogin()
	{
		SkyLineGameSdk.UserLogin();
	}

	//用户中心
	public override void pxPlatformCenter()
	{
		SkyLineGameSdk.GotoUserCenter();
	}

	//平台退出
	public override void pxPlatformLogout()
	{
	}

	public override void pxPlatformExit()
	{
		//Android
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			SkyLineGameSdk.OnExit();
		}
	}

	public override void pxPlatformSwitchUser()
	{
		SkyLineGameSdk.SwitchUser();
	}

	//获取玩家ID
	public override void pxPlatformUserID()
	{
		//Android
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
		}
	}

	//获取玩家名字
	public override void pxPlatformUserName()
	{
		//Android
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
		}
	}
	//IsLogin
	public override void pxPlatformIsLog()
	{
		//Android
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
		}
	}
	
	// RMB支付接入点
	public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
	{
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			//---------------手机------------
			UnityEngine.Debug.Log(" pxPlatformPayRMB " + amount + " " + paramBillNo);

			switch (DownloadManager.SkyLinePlateformID)
			{
				case "0":
					// The amount is sent as text, for example 990 becomes "990", and the last
					// argument is the literal "merpriv".
					SkyLineGameSdk.GooglePlayPay(paramBillNo, productID, amount.ToString(), "merpriv"); 
					break;
				case "1":
					// OneStore takes the amount as an int and the bill title as its description.
					SkyLineGameSdk.OneStorePay(paramBillNo, productID, paramBillTitle, "merpriv", amount);

					break;
				case "2":
					// The bill title fills both the product name and the description slots.
					SkyLineGameSdk.CulturelandPay(paramBillNo, productID, paramBillTitle, amount.ToString(), paramBillTitle,"merpriv");
					break;
			}
		}
		else if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
		{
			// On iOS the bill title goes into the merpriv slot; platforms other than Android and
			// iOS make no call at all.
			SkyLineGameSdk.SkyLinePayForIOS(paramBillNo, productID, paramBillTitle);
		}
	}

	public override void pxUserLoginCenterServer()
	{
		// Sends the login result to the server through SkyLineCallbackMessage rather than through
		// the SDK.
		SkyLineCallbackMessage.SendSkyLineLoginResultToServer();
	}


}
