/*
 * Handles Juhe SDK callbacks and the server round trips they start. OnJuheGameSdkCallback parses
 * the JSON and dispatches init, login and pay results. A successful login fetches the uid and
 * session id from JuheGameSdk and sends them in a signed URL to the login server, whose reply goes
 * to LevelManagerLogin. A pay callback with code 1 requests a server signature, and GetSignResult
 * hands the returned payload to JuheGameSdk.realPay.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 用于接收SDK回调
/// </summary>
public class JuheCallbackMessage :MonoBehaviour
{
    /// <summary>
    /// 接收SDK主进程回调
    /// </summary>
    /// <param name="jsonstr"></param>
    public void OnJuheGameSdkCallback(string jsonstr)
    {
        log("OnJuheGameSdkCallback - OnJuheGameSdkCallback message: jsonstr=" + jsonstr);
        // Expects callbackType as a string, code as an integer and data as a string; unmatched
        // callback types are ignored.
        JsonData obj = JsonMapper.ToObject(jsonstr);

        string callbackType = (string)obj["callbackType"];
        int code = (int)obj["code"];
        JsonData data = obj["data"];

        switch (callbackType)
        {
            case JuheConstants.CALLBACKTYPE_InitSDK:
                OnInitResult(code, (string)data);
                break;
            case JuheConstants.CALLBACKTYPE_Login:
                OnLoginResult(code, (string)data);
                break;
            case JuheConstants.CALLBACKTYPE_Pay:
                OnPayResult(code, (string)data);
                break;
        }
    }

    private void OnInitResult(int code, string msg)
    {
        log(string.Format("OnJuheGameSdkCallback - OnInitResult: code={0}, msg={1}", code, msg));

        // Init success is code 2 (JUHE_SDK_INIT_SUCCESS), not 1; only then is isInit set on the
        // current platform controller, and only if one exists.
        if (code == JuheErrorCode.JUHE_SDK_INIT_SUCCESS)
        {
            log("init succeeded");
            BasePlatform platformController = PlatformManager.GetCurrentPlatformController();
            if (platformController != null)
                platformController.isInit = true;
        }
        else
        {
            log(string.Format("Failed initing JUHE game sdk, code={0}, msg={1}", code, msg));
        }
    }

    private void OnLoginResult(int code, string msg)
    {
        log(string.Format("OnJuheGameSdkCallback - OnLoginResult: code={0}, msg={1}", code, msg));

        // On code 1 the uid and session id are read from the Java side rather than from msg, and
        // the session id is sent as the token. With no platform controller nothing is sent, and a
        // failure only turns the input panel off and logs.
        if (code == JuheErrorCode.JUHE_SDK_LOGIN_SUCCESS)
        {
            BasePlatform platformController = PlatformManager.GetCurrentPlatformController();
            if (platformController != null)
            {
                string sdkUin = JuheGameSdk.getUID();
                string sdkToken = JuheGameSdk.getSessionID();
                SendJuheLoginResultToServer(sdkUin,sdkToken);
            }
        }
        else
        {
            ForceInputCtrl.ShowForceInputPanel(false);
            log(string.Format("Failed login, code={0}, msg={1}", code, msg));
        }
    }

    // 聚合充值 - 回调客户端的响应
    private void OnPayResult(int code, string signMsg)
    {
        // Code 1 (JUHE_SDK_LOGIN_SUCCESS) starts server-side signing with an empty sign string.
        // Any other code counts as a finished purchase only when the data is exactly "00", and in
        // that branch the input panel is always turned off.
        if (code == JuheErrorCode.JUHE_SDK_LOGIN_SUCCESS)
        {
            log("payMsg" + signMsg);
            SendSignStringToServer(string.Empty);
        }
        else
        {
            if (signMsg.Equals("00"))
            {
                RechargeManager.GetInstance().OnBuySuccess("success");
                Debug.Log("聚合充值成功!!!");
            }
            ForceInputCtrl.ShowForceInputPanel(false);
            log(string.Format("OnJuheGameSdkCallback OnPayResult  failed , code={0}, msg={1}", code, signMsg));
        }
    }

    private void log(string msg)
    {
        MonoBehaviour.print(msg);
    }




    /// <summary>
    /// 生成发往服务器的登录校验地址
    /// </summary>
    /// <param name="sdkUin"></param>
    /// <param name="sdkToken"></param>
    /// <returns></returns>
    public static string GetJuheLoginResultToServerUrl(string sdkUin, string sdkToken)
    {
        string ret = null;
        // safeMd5 is Get16Md5Str of uid, token and a fixed salt concatenated, then uppercased; the
        // token is hashed raw but URL-encoded for the query.
        string tmpStr = MUtils.Get16Md5Str(sdkUin + sdkToken + "SIGN_SALT_PLACEHOLDER").ToUpper();
        string encodeAccesstoken = MUtils.UrlEncode(sdkToken);

        // Fills loginMethod's four slots with uid, encoded token, game code "4" and hash. For uid
        // "u1" and token "t" the query reads
        // sdkUin=u1&sdkToken=t&gameCode=4&safeMd5=<hash>&serverShowEnum=2.
        ret = string.Format(DownloadManager.loginServerInfo + JuheConfig.loginMethod, sdkUin, encodeAccesstoken, "4", tmpStr);

        return ret;
    }

    public void SendJuheLoginResultToServer(string sdkUin, string sdkToken)
    {
        
        string url = GetJuheLoginResultToServerUrl(sdkUin, sdkToken);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendJUHELoginResultToServer Url = null ");
            return;
        }

        // 重置登录状态 为 等待
        LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);

        // Only the part before '?' is logged, leaving the uid, token and hash out of the log.
        log("SendJUHELoginResultToServer Url:" + url.Split('?')[0]);
        NetService.instance.StartNewCoroutine(url, new RequestTextCallBack(LevelManagerLogin.GetInstance().GetLoginResult));
    }

    public static string GetJuheSignStringToServerUrl(string signString)
    {
        string url = DownloadManager.loginServerInfo;
        string ret = null;
        string appId = DownloadManager.AppId;
        // The signing URL carries the app id, game code "4" and an uppercased hash of the app id
        // plus the fixed salt, in signMethod's {0}, {1} and {2}.
        string tmpStr = MUtils.Get16Md5Str(appId + "SIGN_SALT_PLACEHOLDER").ToUpper();

        ret = string.Format(url + JuheConfig.signMethod, appId, "4", tmpStr);

        return ret;
    }

    // 将渠道返回的参数发往UP
    public void SendSignStringToServer(string signString)
    {
        string url = GetJuheSignStringToServerUrl(signString);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendSignStringToServer Url = null ");
            return;
        }

        log("SendSignStringToServer Url:" + url);
        NetService.instance.StartNewCoroutine(url, new RequestTextCallBack(GetSignResult));
    }

    public void GetSignResult(string str)
    {
        // An empty or null reply sends the login flow back to LS_CHOOSE_LOGIN_TYPE instead of
        // paying.
        if (string.IsNullOrEmpty(str))
        {
            LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
            return;
        }

        Debug.Log("GetSignResult resultStr = " + str);

        // Replies have the form code&payload. array[0] must parse as an integer naming an
        // EmErrorNotice, and on success array[1] is passed to realPay, so a success reply needs an
        // '&'.
        string[] array = str.Split(new char[] {'&'});

        switch ((EmErrorNotice)int.Parse(array[0]))
        {
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SUCC:
                log("JUHEANDROIDSIGNATURE_SUCC JuheGameSdk.realPay()");
                JuheGameSdk.realPay(array[1]);
                break;

            // Failure codes show a localized notice keyed by the enum member's name; codes not
            // listed do nothing.
            case EmErrorNotice.JUHEANDROIDSIGNATURE_FAIL:
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(array[0])).ToString()));
                break;

            case EmErrorNotice.JUHEANDROIDSIGNATURE_SIGNATURECONTEXT_CANNOT_NULL:
            case EmErrorNotice.JUHEANDROIDSIGNATURE_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SAFEMD5_ERROE:
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(array[0])).ToString()));
                break;
        }
    }
}
