/*
 * Receives SDK callbacks as JSON text, parses them and routes each one by its callbackType to a
 * handler that reacts to its status field. Handlers treat a status equal to
 * MinoLorConstants.MINOLOR_SDK_SUCCESS (1) as success, and the code and message are mostly only
 * logged. A successful init stores MinoLorGameSdk.serviceCode and serviceId. A successful login or
 * account switch stores the token, uid and name in the static fields and then sends them to the
 * login server through a signed URL. That URL reads serviceId for both its signature and its
 * query, so init has to succeed before login credentials are sent.
 */
using UnityEngine;
using System.Collections.Generic;

public class MinoLorCallbackMessage : MonoBehaviour {
    /// <summary>
    /// Written by both OnLoginResult and OnSwitchUserResult. Each write replaces the previous
    /// account's values.
    /// </summary>
    public static string Gallenex_Token;
    public static string Gallenex_UID;
    public static string Gallenex_UNAME;

    static Dictionary<string, int> nk;

    /// <summary>
    /// Expects a JSON object with callbackType, status, code and data. Every handler except pay
    /// receives data cast to a string; pay receives the JsonData itself so it can read fields from
    /// it.
    /// </summary>
    public void OnMinoLorGameSdkCallback(string jsonstr) {
        Debug.Log("MinoLorCallbackMessage - OnMinoLorGameSdkCallback message: jsonstr=" + jsonstr);
        JsonData jd = JsonMapper.ToObject(jsonstr);
        string callType = (string)jd["callbackType"];
        int status = (int)jd["status"];
        int code = (int)jd["code"];
        JsonData data = jd["data"];

        // Any callbackType without a case, including the ExitGame constant, falls to default and
        // is ignored.
        switch (callType) {
            case MinoLorConstants.CALLBACKTYPE_Gallenex_Init:
                OnInitResult(status, code, (string)data);
                break;
            case MinoLorConstants.CALLBACKTYPE_Gallenex_Login:
                OnLoginResult(status, code, (string)data);
                break;
            case MinoLorConstants.CALLBACKTYPE_Gallenex_Pay:
                OnPayResult(status, code, data);
                break;
            case MinoLorConstants.CALLBACKTYPE_Gallenex_Logout:
                OnLogoutResult(status, code, (string)data);
                break;
            case MinoLorConstants.CALLBACKTYPE_Gallenex_SwitchAccount:
                OnSwitchUserResult(status, code, (string)data);
                break;
            case MinoLorConstants.CALLBACKTYPE_FaceBook_GetFriendList:
                OnGetFriendList(status, code, (string)data);
                break;
            case MinoLorConstants.CALLBACKTYPE_FaceBook_Friend_Invitation:
                OnFBFriendInvitation(status, code, (string)data);
                break;
            case MinoLorConstants.CALLBACKTYPE_FaceBook_Share:
                OnFBShare(status, code, (string)data);
                break;
            default:
                break;
        }
    }

    private void OnInitResult(int status, int code, string msg)
    {
        Debug.Log(string.Format("MinoLorCallbackMessage - OnInitResult: code={0},status={1}， msg={2}",
                      code, status, msg));

        if (status == MinoLorConstants.MINOLOR_SDK_SUCCESS)
        {
            Debug.Log("init succeeded");
            BasePlatform minolorPlatform = PlatformManager.GetCurrentPlatformController();
            
            if (minolorPlatform != null)
            {
                minolorPlatform.isInit = true;
            }
            
            // msg must hold at least two '|'-separated parts, otherwise indexing throws. For
            // example "A|B" sets serviceCode to "A" and serviceId to "B".
            string[] serviceArgs = msg.Split('|');
            MinoLorGameSdk.serviceCode = serviceArgs[0];
            MinoLorGameSdk.serviceId = serviceArgs[1];
        }
        else
        {
            Debug.Log(string.Format("Failed initing MinoLor game sdk, code={0},status={1}， msg={2}", code, status, msg));
        }
    }

    /// <summary>
    /// The signature is Get16Md5Str over uin, token, serviceId and the key concatenated in that
    /// order, then upper-cased. Only the token is URL-encoded before it goes into the query.
    /// Changing the concatenation order changes the signature the server receives.
    /// </summary>
    public static string GetMinoLorLoginResultToServerUrl(string sdkUin, string sdkToken)
    {
        string sendUrl = null;
        string serviceId = MinoLorGameSdk.serviceId;
        string safeMd5 = (MUtils.Get16Md5Str(sdkUin + sdkToken + serviceId + "YOUR_ENC_KEY")).ToUpper();
        string encodedAccesstoken = MUtils.UrlEncode(sdkToken);
        Debug.Log("encodeAccesstoken " + encodedAccesstoken);
        Debug.Log("serviceid = " + serviceId);
        // loginServerInfo is joined to loginMethod before formatting, so its text is also parsed
        // for format items. The placeholders {0} to {5} receive the app id, uin, encoded token,
        // serviceId, the fixed game code "4" and the signature.
        sendUrl = string.Format(DownloadManager.loginServerInfo + MinoLorConfig.loginMethod, MinoLorConfig.appid, sdkUin, encodedAccesstoken, serviceId, "4", safeMd5);
        return sendUrl;
    }

    public static void SendMinoLorLoginResultToServer(string sdkUin, string sdkToken)
    {
        string sendUrl = GetMinoLorLoginResultToServerUrl(sdkUin, sdkToken);
        if (string.IsNullOrEmpty(sendUrl))
        {
            Debug.LogError("SendMinoLorLoginResultToServer Url = null ");
            return;
        }
        
        // Clears the stored login info before the request starts.
        LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);
        print("SendMinoLorLoginResultToServer Url:" + sendUrl);
        // The request runs as a coroutine, and its response is handed to
        // LevelManagerLogin.GetLoginResult.
        NetService.instance.StartNewCoroutine(sendUrl, LevelManagerLogin.GetInstance().GetLoginResult, false, false);
    }
    
    private void OnLoginResult(int status, int code, string msg)
    {
        Debug.Log(string.Format("MinoLorCallbackMessage - OnLoginResult:code={0},status={1}， msg={2}",
                        code, status, msg));
        if (status == MinoLorConstants.MINOLOR_SDK_SUCCESS)
        {
            // Expects "token|uid|name" with the token first. SendMinoLorLoginResultToServer takes
            // the uid first, so the arguments are passed in the reverse of their order in msg.
            // Fewer than three parts throws.
            string[] useData = msg.Split('|');
            Gallenex_Token = useData[0];
            Gallenex_UID = useData[1];
            Gallenex_UNAME = useData[2];
            // Credentials are sent only when a platform controller exists, but the login event is
            // logged either way.
            BasePlatform minolorPlatform = PlatformManager.GetCurrentPlatformController();
            if(minolorPlatform != null)
            {
                SendMinoLorLoginResultToServer(Gallenex_UID, Gallenex_Token);
            }
            GalleNexLogUtil.logLoginEvent();
            Debug.Log(Gallenex_UNAME);
            Debug.Log(string.Format("Failed success,code={0},status={1}， msg={2}", code, status, msg));
        }
        else
        {
            // On failure the input blocker is hidden, so the UI is usable again.
            ForceInputCtrl.Hide();
            Debug.Log(string.Format("Failed login,code={0},status={1}， msg={2}", code, status, msg));
        }
    }

    private void OnPayResult(int status, int code, JsonData jsonData)
    {
        // The pay data is a JSON object, and pbid and ssid are read from it in both branches. Only
        // on success is RechargeManager told the purchase succeeded.
        if (status == MinoLorConstants.MINOLOR_SDK_SUCCESS)
        {
            string pbid = (string)jsonData["pbid"];
            string ssid = (string)jsonData["ssid"];
            RechargeManager.GetInstance().OnBuySuccess("success");
            GalleNexLogUtil.logPurchase();
            Debug.Log(string.Format("MinoLorCallbackMessage OnPayResult success, code={0}, pbid={1},ssid={2}", code, pbid, ssid));
        }
        else
        {
            string pbid = (string)jsonData["pbid"];
            string ssid = (string)jsonData["ssid"];

            Debug.Log(string.Format("MinoLorCallbackMessage OnPayResult  failed ,  code={0}, pbid={1},ssid={2}", code, pbid, ssid));
        }
    }

    private void OnLogoutResult(int status, int code, string msg)
    {
        Debug.Log(string.Format("MinoLorCallbackMessage - OnLogoutResult:code={0},status={1}， msg={2}",
                code, status, msg));
        if (status == MinoLorConstants.MINOLOR_SDK_SUCCESS)
        {
            // Returns to the login state first, then starts a new platform login if a controller
            // exists. A failed logout only logs.
            Main.ReturnTOLogin(true, true);

            BasePlatform minolorPlatform = PlatformManager.GetCurrentPlatformController();
            if (minolorPlatform != null)
            {
                minolorPlatform.pxPlatformLogin();
            }
        }
    }

    private void OnSwitchUserResult(int status, int code, string msg)
    {
        if (status == MinoLorConstants.MINOLOR_SDK_SUCCESS)
        {
            // Credentials are stored before the state check, so both branches see the new account.
            string[] useData = msg.Split('|');
            Gallenex_Token = useData[0];
            Gallenex_UID = useData[1];
            Gallenex_UNAME = useData[2];
            Debug.Log(string.Format("MinoLorCallbackMessage - OnSwitchUserResult:code={0},status={1}， msg={2}",
                code, status, msg));
            
            // During play the switch is deferred. The login state is set to switch-user and the
            // game goes back to login. At login or before any state, the new credentials are sent
            // to the server right away.
            if (Main.curState != GameState.GS_LOGIN && Main.curState != GameState.GS_NONE)
            {
                LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_SWITCH_USER);
                Main.ReturnTOLogin(true, true);
            }
            else
            {
                BasePlatform minolorPlatform = PlatformManager.GetCurrentPlatformController();
                if (minolorPlatform != null)
                {
                    SendMinoLorLoginResultToServer(Gallenex_UID, Gallenex_Token);
                }
            }
        }
        else
        {
            Debug.Log(string.Format("MinoLorCallbackMessage - OnSwitchUserResult:fail"));
        }
    }

    private void OnGetFriendList(int status, int code, string jsonData)
    {
        if (status == MinoLorConstants.MINOLOR_SDK_SUCCESS)
        {
            Debug.Log(string.Format("MinoLorCallbackMessage OnGetFriendList, code={0}, msg={1}", code, jsonData));
            // Only the deserialized list is logged; nothing else is done with it here.
            FriendDataList friendList = JsonMapper.ToObject<FriendDataList>(jsonData);
            Debug.Log(friendList.ToString());
        }
    }

    private void OnFBFriendInvitation(int status, int code, string jsonData)
    {
        if (status == MinoLorConstants.MINOLOR_SDK_SUCCESS)
        {
            Debug.Log(string.Format("MinoLorCallbackMessage OnFBFriendInvitation success, code={0}, msg={1}", code, jsonData));
        }
        else
        {
            Debug.Log(string.Format("MinoLorCallbackMessage OnFBFriendInvitation  failed , code={0}, msg={1}", code, jsonData));
        }
    }

    private void OnFBShare(int status, int code, string jsonData)
    {
        if (status == MinoLorConstants.MINOLOR_SDK_SUCCESS)
        {
            Debug.Log(string.Format("MinoLorCallbackMessage OnFBShare success, code={0}, msg={1}", code, jsonData));
            // Reports the share to the server. SendServerShareResult returns without sending when
            // no template was stored by FaceBook_Share.
            MinoLorGameSdk.SendServerShareResult();
        }
        else
        {
            Debug.Log(string.Format("MinoLorCallbackMessage OnFBShare  failed , code={0}, msg={1}", code, jsonData));
        }
    }
}
