/*
 * Receives JSON callbacks from the native iOS SDK and routes each one by callbackType to a handler
 * for that event. A successful login becomes a request to the login server. The login handler
 * stores the SDK user id, session and app id in static fields, and the URL builder reads them from
 * there, so SendPlayIOSLoginResultToServer depends on an earlier successful login. Pay and
 * switch-user results feed the recharge and return-to-login flows.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayIOSCallbackMessage : MonoBehaviour
{
	/// <summary>
	/// These are static because the static URL builder reads them, and only a successful login
	/// callback sets them.
	/// </summary>
	public static string SdkUin;

	public static string SdkSession;

	public static string SdkAppId;

	/// <summary>
	/// Expects an object with callbackType, code and data, where data is read as a string for every
	/// known type. A null or unrecognised callbackType is ignored.
	/// </summary>
	public void OnPlayIOSCallback(string jsonstr)
	{
		this.Log("PlayIOSCallbackMessage - OnPlayIOSCallback message: jsonstr=" + jsonstr);
		JsonData jsonData = JsonMapper.ToObject(jsonstr);
		string text = (string)jsonData["callbackType"];
		int num = (int)jsonData["code"];
		JsonData jsonData2 = jsonData["data"];
		string text2 = text;
		if (text2 != null)
		{
			if (!(text2 == "PlayIOSLogin"))
			{
				if (!(text2 == "PlayIOSPay"))
				{
					if (!(text2 == "PlayIOSSwitchUser"))
					{
						if (text2 == "PlayIOSInit")
						{
							this.OnPlayIOSInitResult(num, (string)jsonData2);
						}
					}
					else
					{
						this.OnPlayIOSSwitchUserResult(num, (string)jsonData2);
					}
				}
				else
				{
					this.OnPlayIOSPayResult(num, (string)jsonData2);
				}
			}
			else
			{
				this.OnPlayIOSLoginResult(num, (string)jsonData2);
			}
		}
	}

	private void Log(string msg)
	{
		MonoBehaviour.print(msg);
	}

	private void OnPlayIOSLoginResult(int code, string msg)
	{
		this.Log(string.Format("PlayIOSCallbackMessage OnPlayIOSLoginResult  success , code={0}, msg={1}", code, msg));
		if (code == 0)
		{
			// The data must hold at least three "|"-separated parts. For example, "u1|s1|a1" gives
			// uin u1, session s1 and app id a1.
			PlayIOSCallbackMessage.SdkUin = msg.Split("|".ToCharArray())[0];
			PlayIOSCallbackMessage.SdkSession = msg.Split("|".ToCharArray())[1];
			PlayIOSCallbackMessage.SdkAppId = msg.Split("|".ToCharArray())[2];
			PlayIOSCallbackMessage.SendPlayIOSLoginResultToServer();
		}
		else
		{
			ForceInputCtrl.ShowForceInputPanel(false, null, false, 0f);
			this.Log(string.Format("Failed login, code={0}, msg={1}", code, msg));
		}
	}

	private void OnPlayIOSSwitchUserResult(int code, string msg)
	{
		this.Log(string.Format("PlayIOSCallbackMessage OnPlayIOSSwitchUserResult  success , code={0}, msg={1}", code, msg));
		if (code == 0)
		{
			Main.ReturnTOLogin(true, true);
		}
	}

	private void OnPlayIOSInitResult(int code, string msg)
	{
		this.Log(string.Format("PlayIOSCallbackMessage OnPlayIOSInitResult  success , code={0}, msg={1}", code, msg));
		if (code == 0)
		{
			this.Log("init succeeded");
			BasePlatform currentPlatformController = PlatformManager.GetCurrentPlatformController();
			if (currentPlatformController != null)
			{
				currentPlatformController.isInit = true;
			}
		}
		else
		{
			this.Log(string.Format("Failed initing PlayIOSSDK game sdk, code={0}, msg={1}", code, msg));
		}
	}

	private void OnPlayIOSPayResult(int code, string msg)
	{
		// The panel is hidden before code is checked, so both failed and successful payments clear
		// it.
		ForceInputCtrl.ShowForceInputPanel(false, null, false, 0f);
		this.Log(string.Format("PlayIOSCallbackMessage OnPlayIOSPayResult  success , code={0}, msg={1}", code, msg));
		if (code == 0)
		{
			RechargeManager.GetInstance().OnBuySuccess("success");
		}
	}

	private static string GetPlayIOSLoginResultToServerUrl()
	{
		// The signature covers uin, the raw session, gameCode 4, app id and the key, in that
		// order. These values must match the ones placed in the URL, which is why 4 appears in
		// both.
		string text2 = MUtils.Get16Md5Str(string.Concat(new string[]
		{
			PlayIOSCallbackMessage.SdkUin,
			PlayIOSCallbackMessage.SdkSession,
			"4",
			PlayIOSCallbackMessage.SdkAppId,
			"YOUR_LOGIN_SIGN_KEY"
		})).ToUpper();
		// Only the session is URL-encoded in the query, while the signature above uses it
		// unencoded.
		string text3 = MUtils.UrlEncode(PlayIOSCallbackMessage.SdkSession);
		return string.Format(DownloadManager.loginServerInfo + PlayIOSConfig.loginMethod, new object[]
		{
			PlayIOSCallbackMessage.SdkUin,
			text3,
			"4",
			text2,
			PlayIOSCallbackMessage.SdkAppId
		});
	}

	public static void SendPlayIOSLoginResultToServer()
	{
		string playIOSLoginResultToServerUrl = PlayIOSCallbackMessage.GetPlayIOSLoginResultToServerUrl();
		if (string.IsNullOrEmpty(playIOSLoginResultToServerUrl))
		{
			Debug.LogError("SendPlayIOSLoginResultToServer Url = null ");
		}
		else
		{
			// Login info is cleared before the request is sent, and the server reply is handled by
			// LevelManagerLogin.GetLoginResult.
			LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);
			MonoBehaviour.print("SendPlayIOSLoginResultToServer Url:" + playIOSLoginResultToServerUrl);
			NetService.instance.StartNewCoroutine(playIOSLoginResultToServerUrl, new RequestTextCallBack(LevelManagerLogin.GetInstance().GetLoginResult), false, false);
		}
	}
}
