/*
 * Static entry points for the Quick iOS channel. Init, login, logout and the panel-opening methods
 * have empty bodies, and every pxCheckPlatformHasFun method returns false, so callers see none of
 * those features. pxUserLoginCenterServer forwards to QuickIOSCallbackMessage, which sends the
 * credentials stored by the last successful login.
 */
using UnityEngine;

public class QuickIOSSDK
{

	public void pxPlatformInit()
	{
	}

	public static void pxPlatformLogin()
	{
	}

	public static void pxPlatformLogout()
	{
	}

	public static void pxPlatformShowToolsBar ()
	{
	}
	public static void pxPlatformHideToolsBar ()
	{
	}
	public static void pxPlatformCenter()
	{
	}
	public static void pxPlatformEnterCustomerCenter()
	{
	}
	public static void pxPlatformEnterBBS()
	{
	}
	public static bool pxCheckPlatformHasFunUsercenter()
	{
		return false;
	}
	public static bool pxCheckPlatformHasFunBBS()
	{
		return false;
	}
	public static bool pxCheckPlatformHasFunCustomCenter()
	{
		return false;
	}
	public static bool pxCheckPlatformHasFunShowToolBar()
	{
		return false;
	}
	public static bool pxCheckPlatformHasFunHideToolBar()
	{
		return false;
	}
	public static bool pxCheckPlatformHasFunPause()
	{
		return false;
	}
	public static void UploadUserInfo(bool isnew)
	{

	}
	public static void pxPlatformPayRMB(int amount, string orderID,string productName,string paramRoleId, string serverID,string productID,int awardYuanBao,int monthCard)
	{
		// monthCard 1, 3 and 2 set awardYuanBao to 1 and a fixed product name each; any other
		// value keeps awardYuanBao and sets a default name.
		Debug.Log ("quickSDK pxPlatformPayRMB "+amount+" "+orderID);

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
		}else{
			productName = "元宝";
		}
	}

	public static string getServiceId()
	{
		// Logs the call and returns an empty string.
		log ("Unity3D getServiceId calling...");
		return string.Empty;
	}
	
	/* 获取渠道GameCodeId */
	public static string getGameCodeId()
	{
		log ("Unity3D getGameCodeId calling...");
		return string.Empty;
	}
	
	private static void log(string info)
	{
		Debug.Log (info);
	}
	
	/// <summary>
	/// Sends the stored SDK login to the account server through QuickIOSCallbackMessage.
	/// </summary>
	public static void pxUserLoginCenterServer()
	{
		QuickIOSCallbackMessage.SendQuickSDKLoginResultToServer();
	}
}
