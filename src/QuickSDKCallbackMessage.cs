/*
 * Receives QuickSDK results as JSON strings on a Unity object, decodes callbackType, code and
 * data, and dispatches to a handler per type. Login and switch-user results arrive as a
 * "channel|uin|token" string whose parts go into static fields; from these the login request URL
 * is built, signed and sent to the login server, with LevelManagerLogin handling the reply. Logout
 * and in-game account switches send the player back to the login screen, and a successful payment
 * is reported to RechargeManager.
 */
using UnityEngine;
using LitJson;

public class QuickSDKCallbackMessage : MonoBehaviour
{

    #region 静态发送回调数据
    /// <summary>
    /// These static values are shared with QuickSDKAndroidSDK.pxUserLoginCenterServer and keep what
    /// the last successful login or switch stored.
    /// </summary>
    public static string ChannelType;   //渠道类型
    public static string SdkUin;        //渠道User ID
    public static string SdkToken;      //渠道Token
    public static string SdkAppID;      //渠道应用ID
    #endregion

    public void OnQuickSDKCallback(string jsonstr)
    {

        log("QuickSDKCallbackMessage - OnQuickSDKGameSdkCallback message: jsonstr=" + jsonstr);
        // The message must carry callbackType as a string, code as an int and data; a type not
        // listed below, such as ExitSDK, is ignored.
        JsonData anyjson = JsonMapper.ToObject(jsonstr);
        //调用类型
        string type = (string)anyjson["callbackType"];
        //返回码
        int result = (int)anyjson["code"];
        //返回数据
        JsonData data = anyjson["data"];

        switch (type)
        {
            case QuickSDKConstants.CALLBACKTYPE_InitSDK:
                {
                    OnInitResult(result, (string)data);
                    break;
                }
            case QuickSDKConstants.CALLBACKTYPE_Login:
                {
                    OnLoginResult(result, (string)data);
                    break;
                }
            case QuickSDKConstants.CALLBACKTYPE_Pay:
                {
                    // For payments the data string is wrapped as a JsonData value rather than
                    // parsed.
                    OnPayResult(result, (JsonData)((string)data));
                    break;
                }
            case QuickSDKConstants.CALLBACKTYPE_Logout:
                {
                    OnLogoutResult(result, (string)data);
                    break;
                }
            case QuickSDKConstants.CALLBACKTYPE_SwitchUser:
                {
                    OnSwitchUserResult(result, (string)data);
                    break;
                }
        }
    }

    //切换账号回调
    private void OnSwitchUserResult(int code, string msg)
    {
        log(string.Format("QuickSDKCallbackMessage - OnSwitchUserResult: code={0}, msg={1}", code, msg));
        if (code == QuickSDKErrorCode.QuickSDK_SDK_SUCCESS)
        {
            //发送结果
            ChannelType = msg.Split('|')[0];
            SdkUin = msg.Split('|')[1];
            SdkToken = msg.Split('|')[2];
            // Outside the login screen the switch restarts at login with isSwitchUser set; on the
            // login screen or with no state the new account is verified at once.
            if(Main.curState != GameState.GS_LOGIN && Main.curState != GameState.GS_NONE)
            {
                LevelManagerLogin.isSwitchUser = true;
                Main.ReturnTOLogin(true, true);
            }
            else
            {
                SendQuickSDKLoginResultToServer();
            }
           
        }
        else
        {
            // A failed switch still calls ShowForceInputPanel with false, as a failed login and
            // every payment result do.
            ForceInputCtrl.ShowForceInputPanel(false, null, false, 0);
            log(string.Format("Failed SwitchUser QuickSDK game sdk, code={0}, msg={1}", code, msg));
        }
    }

    //初始化回调
    private void OnInitResult(int code, string msg)
    {
        log(string.Format("QuickSDKCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
        if (code == QuickSDKErrorCode.QuickSDK_SDK_SUCCESS)
        {
            log("init succeeded");
            //发送Ready状态通知
            BasePlatform _Platform = PlatformManager.GetCurrentPlatformController();
            // isInit is set on whichever platform controller is current; a failed init only logs
            // and leaves isInit as it was.
            if (_Platform != null)
            {
                _Platform.isInit = true;
            }
        }
        else
        {
            log(string.Format("Failed initing QuickSDK game sdk, code={0}, msg={1}", code, msg));
        }
    }

    //登录
    private void OnLoginResult(int code, string msg)
    {
        log(string.Format("QuickSDKCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));

        if (code == QuickSDKErrorCode.QuickSDK_SDK_SUCCESS)
        {
            //调用登陆时
            BasePlatform _Platform = PlatformManager.GetCurrentPlatformController();
            // Without a current platform controller a successful login is dropped: nothing is
            // stored or sent.
            if (_Platform != null)
            {
                //发送平台登陆结果给游戏服务器
                ChannelType = msg.Split('|')[0];
                SdkUin = msg.Split('|')[1];
                SdkToken = msg.Split('|')[2];
                SendQuickSDKLoginResultToServer();
            }
        }
        else
        {
            ForceInputCtrl.ShowForceInputPanel(false, null, false, 0);
            log(string.Format("Failed login, code={0}, msg={1}", code, msg));
        }
    }

    //退出登录
    private void OnLogoutResult(int code, string msg)
    {
        log(string.Format("QuickSDKCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        if (code == QuickSDKErrorCode.QuickSDK_SDK_SUCCESS)
        {
            // The state is reset to GS_NONE before returning to login; a failed logout is ignored.
            Main.curState = GameState.GS_NONE;
            Main.ReturnTOLogin(true, true);
        }
    }

    //平台支付
    void OnPayResult(int code, JsonData jsonData)
    {
        // Runs for every payment result, success or not; a failure does nothing further.
        ForceInputCtrl.ShowForceInputPanel(false, null, false, 0);
        if (code == QuickSDKErrorCode.QuickSDK_SDK_SUCCESS)
        {
            log(string.Format("OnPayResult , code={0}, msg={1}", code, jsonData));
            RechargeManager.GetInstance().OnBuySuccess("success");
        }
        else
        {

        }
    }

    private void log(string msg)
    {
        // print is MonoBehaviour.print, which writes to the Unity log.
        print(msg);
    }

    #region 静态发送数据方法
    public static string GetQuickSDKLoginResultToServerUrl()
    {
        string url = null;

        #region 调用QuickSDK登录接口

        // The app ID is read from the SDK each time the URL is built.
        SdkAppID = QuickSDKGameSdk.getSDKAppID();

        // The hash covers user ID, raw token, channel and app ID plus a fixed key string, while
        // the URL carries the token URL-encoded.
        string md5str = MUtils.Get16Md5Str(SdkUin + SdkToken + ChannelType + SdkAppID + "CHANNEL_MD5_KEY").ToUpper();

        string encodeAccesstoken = MUtils.UrlEncode(SdkToken);

        // Arguments fill the loginMethod placeholders in order: {0} user ID, {1} token, {2}
        // channel, {3} game code, {4} hash, {5} app ID.
        url = string.Format(DownloadManager.loginServerInfo + QuickSDKConfig.loginMethod,
            SdkUin, //账号
            encodeAccesstoken,  //token
            ChannelType,//渠道
            "4",//用不上
            md5str,//md5
            SdkAppID//应用
            );
        
        #endregion

        return url;
    }

    //将SDK登录数据发送到服务器验证
    public static void SendQuickSDKLoginResultToServer()
    {
        string url = GetQuickSDKLoginResultToServerUrl();

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendQuickSDKLoginResultToServer Url = null ");
            return;
        }

        // Login info is cleared before the request, and GetLoginResult on LevelManagerLogin
        // handles the reply.
        LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);
        print("SendQuickSDKLoginResultToServer Url:" + url);
        NetService.instance.StartNewCoroutine(url, LevelManagerLogin.GetInstance().GetLoginResult);
    }
    #endregion
}
