/*
 * Receives the SkyLine SDK's JSON callbacks and keeps the logged-in uid, token, channel type and
 * IsSkyLineYKLogin flag in static fields. A login callback fills those fields and sends them,
 * hashed and URL-encoded, to the login server. Pay, screenshot, switch-user and bind-user
 * callbacks report a purchase, take a screenshot, return to login or clear the flag.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 用于接收天行SDK回调
/// </summary>
public class SkyLineCallbackMessage :MonoBehaviour
{
    /// <summary>
    /// These are static because SendSkyLineLoginResultToServer and its URL builder are static and
    /// read the values OnUserLoginResult stores.
    /// </summary>
    public static string SdkUin;
    public static string SdkToken;
    public static string ChannelType;
    /// <summary>
    /// Set true when the fourth login field is "0", and cleared when a BindUser callback reports
    /// code 0.
    /// </summary>
    public static bool IsSkyLineYKLogin = false;
    
    private void Log(string msg)
    {
        Debug.Log(msg);
    }

    public void OnSkyLineCallback(string jsonstr)
    {
        Log("OnSkyLineCallbackMessage - OnSkyLineCallback message: jsonstr=" + jsonstr);
        
        // Callback types are matched as literal strings; GotoUserCenter reaches an empty handler,
        // and unknown types are ignored.
        JsonData obj = JsonMapper.ToObject(jsonstr);
        
        string callbackType = (string)obj["callbackType"];
        int code = (int)obj["code"];
        JsonData data = obj["data"];

        switch (callbackType)
        {
            case "UserLogin":
                OnUserLoginResult(code, (string)data);
                break;

            case "GotoUserCenter":
                OnGotoUserCenterResult(code, (string)data);
                break;

            case "SkyLinePay":
                OnSkyLinePayResult(code, (string)data);
                break;

            case "ScreenShot":
                OnScreenshotStart(code, (string)data);
                break;

            case "BindUser":
                OnBindUserResult(code, (string)data);
                break;

            case "SwitchUser":
                OnSwitchUserResult(code, (string)data);
                break;
        }
    }

    public void OnUserLoginResult(int code, string msg)
    {
        Log(string.Format("SkyLineCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));

        // Success here is code 0. msg is split on '|', so "u1|t9|ch|0" gives SdkUin u1, SdkToken
        // t9, ChannelType ch and IsSkyLineYKLogin true; fewer than four fields throws before the
        // server request.
        if (code == 0)
        {
            SdkUin = msg.Split("|".ToCharArray())[0];
            SdkToken = msg.Split("|".ToCharArray())[1];
            ChannelType = msg.Split("|".ToCharArray())[2];
            IsSkyLineYKLogin = msg.Split("|".ToCharArray())[3] == "0";

            SendSkyLineLoginResultToServer();
        }
        else
        {
            ForceInputCtrl.ShowForceInputPanel(false);
            Log(string.Format("Failed login, code={0}, msg={1}", code, msg));
        }
    }
    
    private static string GetSkyLineLoginResultToServerUrl()
    {
        string ret = null;
        // The hash covers uid, raw token and channel type plus a fixed salt. The URL carries the
        // token URL-encoded and game code "4", filling loginMethod's five slots in order.
        string tmpStr = MUtils.Get16Md5Str(SdkUin + SdkToken + ChannelType + "SIGN_SALT_PLACEHOLDER").ToUpper();
        string encodeAccesstoken = MUtils.UrlEncode(SdkToken);

        ret = string.Format(DownloadManager.loginServerInfo + SkyLineConfig.loginMethod, SdkUin, encodeAccesstoken,ChannelType, "4", tmpStr);

        return ret;
    }

    public static void SendSkyLineLoginResultToServer()
    {
        string url = GetSkyLineLoginResultToServerUrl();
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendSkyLineLoginResultToServer Url = null ");
            return;
        }

        // 重置登录状态 为 等待
        LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);

        // Only the path before '?' is logged, keeping the credentials and hash out of the log.
        Debug.Log("SendSkyLineLoginResultToServer Url:" + url.Split('?')[0]);
        NetService.instance.StartNewCoroutine(url, new RequestTextCallBack(LevelManagerLogin.GetInstance().GetLoginResult));
    }

    // 天行充值 - 回调客户端的响应
    public void OnSkyLinePayResult(int code, string msg)
    {
        ForceInputCtrl.ShowForceInputPanel(false);
        Log(string.Format("SkyLineCallbackMessage OnSkyLinePayResult  success , code={0}, msg={1}", code, msg));
        
        // The input panel is turned off for every result, but only code 0 reports a purchase.
        if (code == 0)
        {
            RechargeManager.GetInstance().OnBuySuccess("success");
        }
    }

    public void OnGotoUserCenterResult(int code, string msg)
    {
    }

    public void OnScreenshotStart(int code, string msg)
    {
        if (code == 0)
        {
            SkyLineGameSdk.ScreenShot();
        }
    }

    public void OnSwitchUserResult(int code, string msg)
    {
        Log(string.Format("OnSkyLineCallbackMessage - OnSwitchUserResult: code={0}, msg={1}", code, msg));

        // Switching user returns the game to login only when it is past the login screen; in
        // GS_LOGIN or GS_NONE the callback just logs.
        if (Main.curState != GameState.GS_LOGIN && Main.curState != GameState.GS_NONE)
        {
            LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_SWITCH_USER);
            Main.ReturnTOLogin(true, true);
        }
    }

    public void OnBindUserResult(int code, string msg)
    {
        Log(string.Format("OnSkyLineCallbackMessage - OnBindUserResult: code={0}, msg={1}", code, msg));

        if (code == 0)
        {
            IsSkyLineYKLogin = false;          
        }
    }
}
