/*
 * Parses the JSON callbacks from the MoreFun SDK and routes each one by its callbackType to a
 * login, pay, logout or init handler, each of which receives the numeric code and the data as a
 * string. A successful login splits the data into the static SdkUin, SdkToken and SdkAppId fields.
 * It then builds a signed login URL from the first two and requests it through NetService, which
 * hands the response to LevelManagerLogin.GetLoginResult. The public
 * SendMoreFunLoginResultToServer reads whatever the static fields hold, so they must be set before
 * it is called.
 */
using System;
using UnityEngine;

public class MoreFunCallbackMessage : MonoBehaviour
{
    private void Log(string msg)
    {
        MonoBehaviour.print(msg);
    }

    public void OnMoreFunCallback(string jsonstr)
    {
        this.Log("MoreFunCallbackMessage - OnMoreFunCallback message: jsonstr=" + jsonstr);
        // The payload needs "callbackType" (string), "code" (int) and "data"; data is cast to
        // string for every handler.
        JsonData jsonData = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jsonData["callbackType"];
        int code = (int)jsonData["code"];
        JsonData data = jsonData["data"];
        // A callbackType that matches none of the cases is logged above and otherwise ignored.
        switch (callbackType)
        {
            case "MoreFunLogin":
                this.OnMoreFunLoginResult(code, (string)data);
                break;
            case "MoreFunPay":
                this.OnMoreFunPayResult(code, (string)data);
                break;
            case "MoreFunLogout":
                this.OnMoreFunLogoutResult(code, (string)data);
                break;
            case "MoreFunInit":
                this.OnMoreFunInitResult(code, (string)data);
                break;
        }
    }

    private void OnMoreFunLoginResult(int code, string msg)
    {
        this.Log(string.Format("MoreFunCallbackMessage OnMoreFunLoginResult  success , code={0}, msg={1}", code, msg));
        // On success msg is pipe-separated, e.g. "123|abc|9" gives SdkUin "123", SdkToken "abc"
        // and SdkAppId "9".
        if (code == 0)
        {
            MoreFunCallbackMessage.SdkUin = msg.Split("|".ToCharArray())[0];
            MoreFunCallbackMessage.SdkToken = msg.Split("|".ToCharArray())[1];
            MoreFunCallbackMessage.SdkAppId = msg.Split("|".ToCharArray())[2];
            // Runs only after all three fields are assigned, because the URL is built from SdkUin
            // and SdkToken.
            MoreFunCallbackMessage.SendMoreFunLoginResultToServer();
        }
        else
        {
            // Closes the panel on failure so the login flow is not left waiting.
            ForceInputCtrl.ShowForceInputPanel(false, null, false, 0f);
            this.Log(string.Format("Failed login, code={0}, msg={1}", code, msg));
        }
    }

    private void OnMoreFunLogoutResult(int code, string msg)
    {
        this.Log(string.Format("MoreFunCallbackMessage OnMoreFunLogoutResult  success , code={0}, msg={1}", code, msg));
        if (code == 0)
        {
            Main.ReturnTOLogin(true, true);
        }
    }

    private void OnMoreFunInitResult(int code, string msg)
    {
        this.Log(string.Format("MoreFunCallbackMessage OnMoreFunInitResult  success , code={0}, msg={1}", code, msg));
        if (code == 0)
        {
            this.Log("init succeeded");
            BasePlatform currentPlatformController = PlatformManager.GetCurrentPlatformController();
            // With no current platform controller, a successful init leaves no flag set.
            if (currentPlatformController != null)
            {
                currentPlatformController.isInit = true;
            }
        }
        else
        {
            this.Log(string.Format("Failed initing MoreFunSDK game sdk, code={0}, msg={1}", code, msg));
        }
    }

    private void OnMoreFunPayResult(int code, string msg)
    {
        // Hidden before the code check, so the panel closes whether the payment succeeded or
        // failed.
        ForceInputCtrl.ShowForceInputPanel(false, null, false, 0f);
        this.Log(string.Format("MoreFunCallbackMessage OnMoreFunPayResult  success , code={0}, msg={1}", code, msg));
        if (code == 0)
        {
            RechargeManager.GetInstance().OnBuySuccess("success");
            MoreFunGameSDK.MorefunPayTrack();
        }
    }

    private static string GetMoreFunLoginResultToServerUrl()
    {
        string url = null;
        // The signature is an uppercased hash of uin + token + a fixed salt; the raw, unencoded
        // token goes into it.
        string signature = MUtils.Get16Md5Str(MoreFunCallbackMessage.SdkUin + MoreFunCallbackMessage.SdkToken + "YOUR_LOGIN_SIGN_SALT").ToUpper();
        string encodedToken = MUtils.UrlEncode(MoreFunCallbackMessage.SdkToken);
        // loginMethod's {0}-{3} slots receive uin, URL-encoded token, game code "4" and signature;
        // only the token is encoded.
        url = string.Format(DownloadManager.loginServerInfo + MoreFunConfig.loginMethod, new object[]
		{
			MoreFunCallbackMessage.SdkUin,
			encodedToken,
			"4",
			signature
		});
        return url;
    }

    public static void SendMoreFunLoginResultToServer()
    {
        string moreFunLoginResultToServerUrl = MoreFunCallbackMessage.GetMoreFunLoginResultToServerUrl();
        if (string.IsNullOrEmpty(moreFunLoginResultToServerUrl))
        {
            Debug.LogError("SendMoreFunLoginResultToServer Url = null ");
            return;
        }
        // Login info is reset before the request goes out.
        LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);
        MonoBehaviour.print("SendMoreFunLoginResultToServer Url:" + moreFunLoginResultToServerUrl);
        NetService.instance.StartNewCoroutine(moreFunLoginResultToServerUrl, new RequestTextCallBack(LevelManagerLogin.GetInstance().GetLoginResult), false, false);
    }

    public static string SdkUin;

    public static string SdkToken;

    public static string SdkAppId;
}
