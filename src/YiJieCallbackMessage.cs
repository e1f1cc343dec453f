/*
 * Receives SDK callback messages on this Unity component as JSON strings, reads the callbackType,
 * integer code and data fields, and dispatches to one private handler per type. On a successful
 * login or user switch, the data string is split on '|' into channel type, user id and token,
 * which are kept in static fields. Those fields are then used to build a signed login URL, whose
 * request response goes to the login level manager's GetLoginResult. Logout returns to the login
 * screen and starts SDK login again. A successful pay notifies RechargeManager, and a successful
 * init marks the current platform as initialised.
 */
using UnityEngine;
/// <summary>
/// Require GameObject Name: "YiJieCallback"
/// component name is YiJieCallbackMessage.cs
/// </summary>
public class YiJieCallbackMessage : MonoBehaviour
{
	public const string CALLBACKTYPE_InitSDK = "InitSDK" ;
	public const string CALLBACKTYPE_Login = "Login" ;
	public const string CALLBACKTYPE_Logout = "Logout" ;
	public const string CALLBACKTYPE_Pay = "Pay" ;
	public const string CALLBACKTYPE_ExitSDK = "ExitSDK" ;
	public const string CALLBACKTYPE_SwitchUser = "SwitchUser" ;

	#region callback data

	public static string ChannelType;
	public static string SdkUin;
	public static string SdkToken;
	public static string SdkAppID;
	
	#endregion

	/// <summary>
	/// Ons the YI jie SDK callback. param jsonstr is a json format's string
	/// </summary>
	/// <param name="jsonstr">Jsonstr.</param>
	public void OnYiJieSDKCallback(string jsonstr) {
		log("YiJieCallbackMessage - OnYiJieGameSdkCallback message: jsonstr=" + jsonstr);
		var callbackJson = JsonMapper.ToObject(jsonstr);
		// The explicit casts expect callbackType to be a string, code an int and data a string;
		// each handler receives data cast to string.
		string callbackType =  (string)callbackJson["callbackType"];
		int code = (int)callbackJson["code"];
		var jsonData = callbackJson["data"];
		
		// Types with no case, including ExitSDK, fall through with no action.
		switch (callbackType) {
		case CALLBACKTYPE_InitSDK:
			OnInitResult (code, (string)jsonData);
			break;
		case CALLBACKTYPE_Login:
			OnLoginResult(code , (string)jsonData);
			break;
		case CALLBACKTYPE_Pay:
			OnPayResult(code , (string)jsonData);
			break;
		case CALLBACKTYPE_Logout:
			OnLogoutResult(code , (string)jsonData);
			break;
		case CALLBACKTYPE_SwitchUser:
			OnSwitchUserResult(code , (string)jsonData);
			break;
		}
	}

	/// <summary>
	/// Raises the switch user result event.
	/// </summary>
	/// <param name="code">Code.</param>
	/// <param name="msg">|ChannelType|SdkUin|SdkToken| splits with | ,</param>
	private void OnSwitchUserResult(int code,string msg) {
		log (string.Format("YiJieCallbackMessage - OnSwitchUserResult: code={0}, msg={1}", code, msg));
		if (code == YiJieErrorCode.YiJie_SDK_SUCCESS) {
			// Data is "channel|uin|token"; for example "a|42|t" gives ChannelType "a", SdkUin "42"
			// and SdkToken "t". Fewer than three parts throws an index exception.
			ChannelType = msg.Split('|') [0];
			SdkUin = msg.Split('|') [1];
			SdkToken = msg.Split('|') [2];

			// Outside the login state and not loading, the game first returns to login and marks
			// the state as switch-user. Otherwise the new credentials are sent to the server at
			// once.
			if (Main.curState != GameState.GS_LOGIN
			    && !LoadingManager.IsLoading()) {
				Main.ReturnTOLogin(true, true);
				if (LevelManagerLogin.GetInstance() != null) {
					LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_SWITCH_USER);
				}
			} else {
				SendYiJieLoginResultToServer();
			}
		} else {
			// Hides the input-blocking panel so the player is not left stuck after a failed
			// switch.
			ForceInputCtrl.ShowForceInputPanel(false, null);
			log (string.Format("Failed SwitchUser YiJie game sdk, code={0}, msg={1}", code, msg));
		}
	}

	private void OnInitResult(int code,string msg) {
		log (string.Format("YiJieCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		if (code == YiJieErrorCode.YiJie_SDK_SUCCESS) {
			log("init succeeded");

			BasePlatform currentPlatform  = PlatformManager.GetCurrentPlatformController ();
			
			if (currentPlatform != null) {
				currentPlatform.isInit = true;
			}
		} else {
			log (string.Format("Failed initing YiJie game sdk, code={0}, msg={1}", code, msg));
		}
	}
	
	private void OnLoginResult(int code,string msg) {
		log (string.Format("YiJieCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		if (code == YiJieErrorCode.YiJie_SDK_SUCCESS) {

			BasePlatform currentPlatform  = PlatformManager.GetCurrentPlatformController ();
			
			if (currentPlatform != null) {
				// Credentials are stored and sent only when a platform controller exists;
				// otherwise a successful login is dropped.
				ChannelType = msg.Split('|') [0];
				SdkUin = msg.Split('|') [1];
				SdkToken = msg.Split('|') [2];
				
				SendYiJieLoginResultToServer ();
			}
		} else {
			ForceInputCtrl.ShowForceInputPanel(false, null);
			log (string.Format("Failed login, code={0}, msg={1}", code, msg));
		}
	}
	
	private void OnLogoutResult(int code,string msg) {
		log (string.Format("YiJieCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
		if (code == YiJieErrorCode.YiJie_SDK_SUCCESS) {
			ForceInputCtrl.ShowForceInputPanel(false, null);
			Main.ReturnTOLogin (true, true);
			// Starts a fresh SDK login, whose result comes back through OnYiJieSDKCallback as a
			// Login callback.
			YiJieGameSdk.login ();
		}
	}
	
	private void OnPayResult(int code,string msg) {
		// The panel is hidden for success and failure alike; only success notifies the recharge
		// manager.
		ForceInputCtrl.ShowForceInputPanel(false, null);
		if (code == YiJieErrorCode.YiJie_SDK_SUCCESS) {
			log (string.Format("OnPayResult , code={0}, msg={1}", code, msg));
			RechargeManager.GetInstance().OnBuySuccess("success");
		}
	}

	private void log(string msg) {
		print (msg);
	}

	#region login to server

	public static string GetYiJieLoginResultToServerUrl(){
		string url = null;
		SdkAppID = YiJieGameSdk.getSDKAppID();
        // The signature is the uppercased 16-character MD5 of uin, token, channel type, app id and
        // key concatenated in that order.
        string safeMd5 = MUtils.Get16Md5Str(SdkUin + SdkToken + ChannelType 
		                                    + SdkAppID + DownloadManager.key).ToUpper();

        // Only the token is URL-encoded before it goes into the query string.
        string encodeAccesstoken = MUtils.UrlEncode(SdkToken);

		// Placeholders {0} to {5} take uin, encoded token, channel type, game code, signature and
		// app id.
		url =  string.Format (DownloadManager.loginServerInfo
		                      + YiJieConfig.loginMethod ,
				              SdkUin , encodeAccesstoken , ChannelType , DownloadManager.gameCode + "" , 
		                      safeMd5 , SdkAppID  );

		return url;
	}
	
	public static void SendYiJieLoginResultToServer(){
		string url = GetYiJieLoginResultToServerUrl();
		
		if (string.IsNullOrEmpty (url)) {
			Debug.LogError("SendYiJieLoginResultToServer Url = null " );
			return;
		}
		
		// Login info is reset before the request starts.
		LevelManagerLogin.SetLoginInfo (false, string.Empty, string.Empty);

		print ("SendYiJieLoginResultToServer Url:" + url);
		
		NetService.instance.StartNewCoroutine (
			url
			, LevelManagerLogin.GetInstance().GetLoginResult);
	}

	#endregion
}
