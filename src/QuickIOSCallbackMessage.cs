/*
 * Handles the result callbacks of the Quick iOS login SDK and turns a successful login into a
 * request to the game's account server. A successful login or switch-user message is split into
 * channel type, user id and token, which are stored in static fields.
 * SendQuickSDKLoginResultToServer then builds a signed URL from those fields and starts a request
 * whose reply goes to LevelManagerLogin.GetLoginResult, so the fields must be set before it is
 * called. A switch-user made outside the login screen sends nothing at once; it sets
 * LevelManagerLogin.isSwitchUser and returns to login instead. A successful pay callback reports
 * the purchase to RechargeManager.
 */
using System;
using UnityEngine;

public class QuickIOSCallbackMessage : MonoBehaviour
{
	/// <summary>
	/// Static state shared by the instance handlers and the static URL builder; it stays null until
	/// a login or switch-user message succeeds.
	/// </summary>
	public static string ChannelType = null;
	public static string SdkUin = null;
	public static string SdkToken = null;
	public static string  SdkAppID = null;

	//切换账号后的结果回调
	private void OnSwitchUserResult(int code, string msg)
	{
		log(string.Format("QuickIOSCallbackMessage - OnSwitchUserResult: code={0}, msg={1}", code, msg));
		if (code == (int)QuickIOSErrorCode.QuickSDK_SDK_SUCCESS) 
		{
			// msg must hold at least three '|'-separated parts, or indexing throws
			// IndexOutOfRangeException; for "ios|1001|abc" ChannelType is "ios", SdkUin "1001" and
			// SdkToken "abc".
			ChannelType = msg.Split('|')[0];
			SdkUin = msg.Split('|')[1];
			SdkToken = msg.Split('|')[2];
		// Only in GS_LOGIN or GS_NONE are the new credentials sent at once; in any other state the
		// flag is set and the game goes back to login.
		if (Main.curState != GameState.GS_LOGIN && Main.curState != GameState.GS_NONE) 
			{
				LevelManagerLogin.isSwitchUser = true;
				Main.ReturnTOLogin();
			}
			else
			SendQuickSDKLoginResultToServer();
		} else 
		{
			// On failure the stored fields keep their old values; the force input panel is hidden
			// and the result is only logged.
			ForceInputCtrl.ShowForceInputPanel(false);
			log(string.Format("Failed SwitchUser QuickSDK game sdk, code={0}, msg={1}", code, msg));
		}
	}

	//初始化回调
	private void OnInitResult(int code, string msg)
	{
		log(string.Format("QuickIOSCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		if (code == (int)QuickIOSErrorCode.QuickSDK_SDK_SUCCESS)
		{
			log("init succeeded");
			// If no platform controller exists, a successful init is only logged.
			var current = PlatformManager.GetCurrentPlatformController();
			if (current != null)
				current.isInit = true;
		} else 
		{
			log(string.Format("Failed initing QuickSDK game sdk, code={0}, msg={1}", code, msg));
		}
	}

	//登陆回调
	void OnQuickLoginResult(string callBackMsg)
	{
		// callBackMsg is "code#msg", such as "0#ios|1001|abc"; code starts at -1, so a message
		// that does not split into exactly two parts takes the failure branch.
		int code = -1;
		string msg = string.Empty;
		string[] strlist = new string[2];
		strlist = callBackMsg.Split ('#');
		if (strlist.Length != 2) 
		{
			Debug.LogError ("OnLoginResult callbackMessager error " + callBackMsg);	
		} 
		else 
		{
			// TryParse writes 0 when the code part is not a number, and 0 is the success value.
			int.TryParse (strlist [0], out code);
			msg = strlist [1];
		log(string.Format("QuickIOSCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		}

		if (code == (int)QuickIOSErrorCode.QuickSDK_SDK_SUCCESS) 
		{
			ChannelType = msg.Split('|')[0];
			SdkUin = msg.Split('|')[1];
			SdkToken = msg.Split('|')[2];
			SendQuickSDKLoginResultToServer();
		} else 
		{
			ForceInputCtrl.ShowForceInputPanel(false);
			log(string.Format("Failed login, code={0}, msg={1}", code, msg));
		}
	}

	//登出回调
	void OnQuickLogoutResult(int code, string msg)
	{
		// Only a successful logout returns to login; any other code is only logged.
		log(string.Format("QuickIOSCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
		if (code == (int)QuickIOSErrorCode.QuickSDK_SDK_SUCCESS)
		{
			Main.ReturnTOLogin ();	// 退出
			return;
		}
	}

	//充值回调
	private void OnQuickPayResult(string callBackMsg)
	{
		// Same "code#msg" parsing as the login callback, with -1 kept when the message is
		// malformed.
		int code = -1;
		string msg = string.Empty;
		string[] strlist = new string[2];
		strlist = callBackMsg.Split ('#');
		if (strlist.Length != 2) 
		{
			Debug.LogError ("OnLoginResult callbackMessager error " + callBackMsg);	
		} 
		else 
		{
			int.TryParse (strlist [0], out code);
			msg = strlist [1];
		log(string.Format("QuickIOSCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		}
		
		// The panel is hidden whatever the outcome, before the code is checked.
		ForceInputCtrl.ShowForceInputPanel(false);
		if (code == (int)QuickIOSErrorCode.QuickSDK_SDK_SUCCESS)
		{
			// GetInstance returns the RechargeManager set in its Awake, so one must exist in the
			// scene for this call.
			RechargeManager.GetInstance().OnBuySuccess("success");
		}
	}

	void log(string msg)
	{
		print(msg);
	}

	public static string GetQuickSDKLoginResultToServerUrl()
	{ 
		string loginUrl = null;
		// SdkAppID is reloaded from QuickIOSConfig on every call.
		SdkAppID = QuickIOSConfig.appid;
		// The signature is an MD5 string over uin, token, channel type, app id and key,
		// concatenated in that order and uppercased; any change to the order or fields changes it.
		string signStr = MUtils.Get16Md5Str(SdkUin + SdkToken + ChannelType + SdkAppID + "YOUR_SECURITY_KEY").ToUpper();  
		// Only the token is URL-encoded; uin, channel type and app id go into the query as they
		// are.
		string encodeAccesstoken = MUtils.UrlEncode(SdkToken);
		Debug.Log ("encodeAccesstoken ready");

		// loginServerInfo is joined to the pattern before formatting, so items {0} to {5} are uin,
		// encoded token, channel type, game code "4", signature and app id.
		loginUrl = String.Format(DownloadManager.loginServerInfo + QuickIOSConfig.loginMethod,
		                         SdkUin,
		                         encodeAccesstoken,
		                         ChannelType,
		                         "4",
		                         signStr,SdkAppID);
		return loginUrl;
	}

	public static void SendQuickSDKLoginResultToServer()
	{
		string loginUrl = GetQuickSDKLoginResultToServerUrl();
		if (String.IsNullOrEmpty(loginUrl))
		{
			Debug.LogError("SendQuickSDKLoginResultToServer Url = null ");
			return;
		}
		LevelManagerLogin.SetLoginInfo(false,string.Empty, string.Empty);
		print("SendQuickSDKLoginResultToServer");
		// The request runs through NetService, and its reply is handed to the login level's
		// GetLoginResult.
		NetService.instance.StartNewCoroutine(loginUrl, LevelManagerLogin.GetInstance().GetLoginResult);
	}
}

public static class QuickIOSConfig
{
	public static string appid = "YOUR_QUICK_APP_ID";
	public static string appKey = "YOUR_QUICK_APP_KEY";

	/// <summary>
	/// Six format items filled by GetQuickSDKLoginResultToServerUrl; serverShowEnum is fixed at 2.
	/// </summary>
	public static string loginMethod = "loginIosQuickSdk.py?sdkUin={0}&sdkToken={1}&channelType={2}&gameCode={3}&safeMd5={4}&sdkAppId={5}&serverShowEnum=2";
}
