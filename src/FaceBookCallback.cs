/*
 * Receives messages from the native Facebook plugin and turns a successful login into a request to
 * the game's login server. OnFaceBookGameSdkCallback reads the JSON fields callbackType, code and
 * data and routes only login messages. SendLoginResultToServer signs the token, sets the Facebook
 * login flags in LevelManagerLogin, and hands the URL to NetService with GetLoginResult as the
 * reply handler.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public class FaceBookCallback : MonoBehaviour
{
    public void FaceBookShareSuccessCallback()
    {
        FaceBookUtil.GetInstance().ShareMessageSuccesCallback();
    }

    public void FaceBookGetFriendListCallback(string friendList)
    {
        print("FaceBookCallback:FaceBookGetFriendListCallback");
        FaceBookUtil.GetInstance().FBGetFriendListCallback(friendList);
    }

    public void FaceBookInviteSuccessCallBack(string friendList)
    {
        print("FaceBookCallback:FaceBookInviteSuccessCallBack");
        FaceBookUtil.GetInstance().FBFriendInviteCallback(friendList);
    }

    public void FaceBookGetMyInfoSuccessCallBack(string info)
    {
        print("FaceBookCallback:FaceBookGetMyInfoSuccessCallBack");
        FaceBookUtil.GetInstance().FBGetMyInfoCallback(info);
    }

    /// <param name="jsonstr">传入一个json结构，不一定仅包含游戏SDK平台的回调消息</param>
    public void OnFaceBookGameSdkCallback(string jsonstr)
    {
        log("FaceBookCallback - OnFaceBookGameSdkCallback message: jsonstr=" + jsonstr);
        // Other callbackType values fall through the switch and are ignored; data is cast to
        // string, so a login message needs a string data field.
        JsonData jd = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jd["callbackType"];
        int code = (int)jd["code"];
        JsonData data = jd["data"];

        switch (callbackType)
        {
            case FaceBookConstants.CALLBACKTYPE_Login:
                this.OnLoginResult(code, (string)data);
                break;
        }
    }

    private void OnLoginResult(int code, string msg)
    {
        log(string.Format("OnLoginResult: code={0}, msg={1}", code, msg));

        if (code == FaceBookErrorCode.SDK_LOGIN_SUCCESS)
        {
            // Success data is "uin|token", and the uin is later passed as the sdkAppId argument.
            string m_sdkUin = msg.Split("|".ToCharArray())[0];
            string m_sdkToken = msg.Split("|".ToCharArray())[1];
            SendLoginResultToServer(m_sdkUin, m_sdkToken);
        }
        else
        {
            ForceInputCtrl.ShowForceInputPanel(false);
            log(string.Format("Failed login, code={0}, msg={1}", code, msg));
            // Sends the login screen back to choosing a login type, but only when
            // LevelManagerLogin has an instance.
            if (LevelManagerLogin.GetInstance() != null)
            {
                LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
            }

        }
    }


    public static string GetLoginResultToServerUrl(string sdkToken, string sdkAppId)
    {
        string geteUrl = null;
        string gameCode = "4";
        // The hash covers app id, game code "4", token and a fixed suffix, and is uppercased; the
        // token is URL-encoded separately for the query.
        string safeMd5 = MUtils.Get16Md5Str(sdkAppId + gameCode + sdkToken + "LOGIN_SIGN_SALT_PLACEHOLDER").ToUpper();
        string sign = MUtils.UrlEncode(sdkToken);
        // Fills the four placeholders of FaceBookConfig.loginMethod in order: token, game code,
        // hash, app id.
        geteUrl = string.Format(DownloadManager.loginServerInfo + FaceBookConfig.loginMethod, sign, gameCode, safeMd5, sdkAppId);
        return geteUrl;
    }

    public static  void SendLoginResultToServer(string sdkUin ,string sdkToken)
    {
        string url = GetLoginResultToServerUrl(sdkToken, sdkUin);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendLoginResultToServer Url = null ");
            return;
        }

        // Login flags are set and saved before the request is started.
        LevelManagerLogin.isGoogleLogin = false;
        LevelManagerLogin.isFacebookLogin = true;
        LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);
        LevelManagerLogin.SavePlayerPrefs();
        print("SendLoginResultToServer Url:" + DownloadManager.loginServerInfo);
        NetService.instance.StartNewCoroutine(url, LevelManagerLogin.GetInstance().GetLoginResult,false,false);
    }

    void log(string msg)
    {
        print(msg);
    }
}
