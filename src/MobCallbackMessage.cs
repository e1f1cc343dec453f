/*
 * Receives the Mob SDK's JSON results as a Unity message and picks the case by callbackType. On
 * login success it keeps the uin and token in static fields and sends them, signed, to the login
 * server, whose reply goes to LevelManagerLogin.GetLoginResult. Init, logout and payment results
 * mark the platform controller, return to the login screen or report the purchase.
 */
using UnityEngine;

/// <summary>
/// 接收 Mob SDK 回调: {"callbackType":..., "code":..., "data":...}, code 为 0 表示成功, 登录 data 为 "uin|token"
/// </summary>
public class MobCallbackMessage : MonoBehaviour
{
    public static string SdkUin;
    public static string SdkToken;

    public static string loginMethod = "loginMob.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";

    public void OnMobCallback(string jsonstr)
    {
        print("MobCallbackMessage - OnMobCallback message: jsonstr=" + jsonstr);
        JsonData jsonData = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jsonData["callbackType"];
        // code is read as an int, and 0 means success in every case below; a callbackType not
        // listed is ignored.
        int code = (int)jsonData["code"];
        string data = (string)jsonData["data"];
        switch (callbackType)
        {
            case "MobInit":
                if (code == 0 && PlatformManager.GetCurrentPlatformController() != null)
                {
                    PlatformManager.GetCurrentPlatformController().isInit = true;
                }
                break;
            case "MobLogin":
                if (code == 0)
                {
                    // data is split on '|': the part before the first bar is the uin and the next
                    // part is the token.
                    SdkUin = data.Split('|')[0];
                    SdkToken = data.Split('|')[1];
                    SendMobLoginResultToServer();
                }
                else
                {
                    ForceInputCtrl.ShowForceInputPanel(false, null, false, 0f);
                }
                break;
            case "MobLogout":
                if (code == 0)
                {
                    Main.ReturnTOLogin(true, true);
                }
                break;
            case "MobPay":
                // The input panel is closed whatever the payment code, but only code 0 reports the
                // purchase.
                ForceInputCtrl.ShowForceInputPanel(false, null, false, 0f);
                if (code == 0)
                {
                    RechargeManager.GetInstance().OnBuySuccess("success");
                }
                break;
        }
    }

    //将SDK登录数据发送到服务器验证
    public static void SendMobLoginResultToServer()
    {
        // The signature is the upper-case 16-character MD5 of uin + token + a fixed salt. The URL
        // gets the uin as is, the token URL-encoded, gameCode "4" and this signature.
        string signature = MUtils.Get16Md5Str(SdkUin + SdkToken + "YOUR_LOGIN_SIGN_SALT").ToUpper();
        string url = string.Format(DownloadManager.loginServerInfo + loginMethod, SdkUin, MUtils.UrlEncode(SdkToken), "4", signature);
        LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);
        print("SendMobLoginResultToServer Url:" + url);
        NetService.instance.StartNewCoroutine(url, new RequestTextCallBack(LevelManagerLogin.GetInstance().GetLoginResult), false, false);
    }
}
