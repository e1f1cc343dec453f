/*
 * Handles the result callbacks of the XMLY iOS SDK in the same way as the Quick handlers, but
 * compares against the literal 0 and has no pay callback. A successful login or switch-user stores
 * channel type, user id and token in static fields; SendXMLYSDKLoginResultToServer builds a signed
 * URL from them with XMLYIOSConfig.loginMethod and starts the account server request. A
 * switch-user away from the login screen returns to login with isSwitchUser set instead of
 * sending.
 */
using System;
using UnityEngine;

public class XMLYIOSCallbackMessage : MonoBehaviour
{
	/// <summary>
	/// Stay null until a login or switch-user message succeeds; the static URL builder reads them.
	/// </summary>
	public static string ChannelType = null;
	public static string SdkUin = null;
	public static string SdkToken = null;
	public static string  SdkAppID = null;

	//切换账号后的结果回调
	private void OnSwitchUserResult(int code, string msg)
	{
		log(string.Format("XMLYIOSCallbackMessage - OnSwitchUserResult: code={0}, msg={1}", code, msg));
		// 0 equals XMLYIOSErrorCode.XMLYIOSSDK_SDK_SUCCESS; msg needs three '|'-separated parts or
		// indexing throws.
		if (code == 0) 
		{
			ChannelType = msg.Split('|')[0];
			SdkUin = msg.Split('|')[1];
			SdkToken = msg.Split('|')[2];
			if (Main.curState != GameState.GS_LOGIN && Main.curState != GameState.GS_NONE) 
			{
				LevelManagerLogin.isSwitchUser = true;
				Main.ReturnTOLogin();
			}
			else
				SendXMLYSDKLoginResultToServer();
		}
		else 
		{
			ForceInputCtrl.ShowForceInputPanel(false);
			log(string.Format("Failed SwitchUser XMLYSDK game sdk, code={0}, msg={1}", code, msg));
		}
	}

	//初始化回调
	private void OnInitResult(int code, string msg)
	{
		log(string.Format("XMLYIOSCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		if (code == 0)
		{
			log("init succeeded");
			var current = PlatformManager.GetCurrentPlatformController();
			if (current != null)
				current.isInit = true;
		} 
		else 
		{
			log(string.Format("Failed initing XMLYSDK game sdk, code={0}, msg={1}", code, msg));
		}
	}
	
	//登陆回调
	void OnXMLYLoginResult(string callBackMsg)
	{
		// Expects "code#msg"; code stays -1 when the message does not split into exactly two
		// parts, and a non-numeric code parses as 0.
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
			log(string.Format("XMLYIOSCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		}
		
		if (code == 0) 
		{
			ChannelType = msg.Split('|')[0];
			SdkUin = msg.Split('|')[1];
			SdkToken = msg.Split('|')[2];
			SendXMLYSDKLoginResultToServer();
		}
		else 
		{
			ForceInputCtrl.ShowForceInputPanel(false);
			log(string.Format("Failed login, code={0}, msg={1}", code, msg));
		}
	}
	
	//登出回调
	void OnXMLYLogoutResult(int code, string msg)
	{
		log(string.Format("XMLYIOSCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
		// Only success returns to login; a failure is only logged.
		if (code == 0)
		{
			Main.ReturnTOLogin ();	// 退出
			return;
		}

	} 

	void log(string msg)
	{
		print(msg);
	}



	public static string GetXMLYSDKLoginResultToServerUrl()
	{ 
		string loginUrl = null;
		SdkAppID = XMLYIOSConfig.appid;
		// MD5 over uin, token, channel type, app id and key in that order, uppercased.
		string signStr = MUtils.Get16Md5Str(SdkUin + SdkToken + ChannelType + SdkAppID + "YOUR_SECURITY_KEY").ToUpper();  
		string encodeAccesstoken = MUtils.UrlEncode(SdkToken);
		Debug.Log ("encodeAccesstoken ready");

		// Items {0} to {5} are uin, URL-encoded token, channel type, game code "4", signature and
		// app id.
		loginUrl = String.Format(DownloadManager.loginServerInfo + XMLYIOSConfig.loginMethod,
		                         SdkUin,
		                         encodeAccesstoken,
		                         ChannelType,
		                         "4",
		                         signStr,SdkAppID);
		return loginUrl;
	}

	public static void SendXMLYSDKLoginResultToServer()
	{
		string loginUrl = GetXMLYSDKLoginResultToServerUrl();
		if (String.IsNullOrEmpty(loginUrl))
		{
			Debug.LogError("SendXMLYSDKLoginResultToServer Url = null ");
			return;
		}
		LevelManagerLogin.SetLoginInfo(false,string.Empty, string.Empty);
		print("SendXMLYSDKLoginResultToServer");
		// The reply is handled by LevelManagerLogin's GetLoginResult.
		NetService.instance.StartNewCoroutine(loginUrl, LevelManagerLogin.GetInstance().GetLoginResult);
	}
}

public static class XMLYIOSConfig
{
	public static string appid = "YOUR_XMLY_APP_ID";
	public static string loginMethod = "loginXmlyIosSdk.py?sdkUin={0}&sdkToken={1}&channelType={2}&gameCode={3}&safeMd5={4}&sdkAppId={5}&serverShowEnum=2";
}
