/*
 * Handles the native Google plugin's login, logout and purchase messages, all delivered as JSON to
 * OnGoogleCallback. A successful purchase is first saved in a ChargeReceiptStorage under
 * "googleplay", then posted to chargeAndroidgoogle.py. Only a success reply removes it, so
 * CheckRePay can resend leftovers later, newest first, continuing while each resend succeeds. A
 * successful login stores token and client id in static fields that the login URL builder then
 * reads.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GooglePlayCallbackMessage : MonoBehaviour
{
    /// <summary>
    /// Set by OnGoogleLoginResult before GetGoogleLoginResultToServerUrl reads them.
    /// </summary>
    static string sdkToken;
    static string clientid;
	
	
    /// <summary>
    /// Reply codes from chargeAndroidgoogle.py; the member name of a failure code serves as the
    /// localization key of the notice.
    /// </summary>
    private enum EGooglePlayResult
	{
		GOOGLECHARGE_SUCC = 8900,						//谷歌充值成功
		GOOGLECHARGE_FAIL = 8901,						//谷歌充值失败
		GOOGLECHARGE_SIGNATURE_ERROR = 8902,					//谷歌签名错误
		GOOGLECHARGE_CHARGEORDERBEAN_ISNULL = 8903,				//谷歌充值为空
	}
	
    //谷歌充值数据缓存
    private ChargeReceiptStorage receiptStorage = new ChargeReceiptStorage ("googleplay");
    /// <summary>
    /// Set in Awake, so it is null until this component has awoken.
    /// </summary>
    public static GooglePlayCallbackMessage instance;
    void Awake()
    {
        instance = this;
    }

    //检测是否有未发送的数据
    public void CheckRePay()
    {
        // Sends only the newest stored entry, and a successful reply with isRe set calls this
        // again, so the backlog drains one entry per success. For example, with three entries the
        // third is sent; after success two remain and the second goes next. A failure reply or a
        // network error stops the chain.
        int count = receiptStorage.GetReceiptCount();
        if (count > 0)
        {
            SendData (receiptStorage.GetReceiptFormLocal (count - 1),true);
        }
    }

    public void OnGoogleCallback(string jsonstr)
    {
        Debug.Log("GooglePlayCallbackMessage - OnGoogleCallback message: jsonstr=" + jsonstr);
        // Unknown callbackType values are ignored; data must be a JSON string for the cast to
        // succeed.
        JsonData jd = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jd["callbackType"];
        int code = (int)jd["code"];
        JsonData data = jd["data"];
        switch (callbackType)
        {
            //登陆结果！
            case GoogleConstants.CALLBACKTYPE_GoogleLogin:
                this.OnGoogleLoginResult(code, (string)data);
                break;
            //登出平台！
            case GoogleConstants.CALLBACKTYPE_GoogleLogout:
                this.OnGoogleLogoutResult(code, (string)data);
                break;
            //支付回调！
            case GoogleConstants.CALLBACKTYPE_GooglePay:
                this.OnGooglePayResult(code, (string)data);
                break;
        }
    }

    public void OnGoogleLoginResult(int code, string msg)
    {
        Debug.Log(string.Format("GooglePlayCallbackMessage OnGoogleLoginResult  success , code={0}, msg={1}", code, msg));

        if (code == GoogleErrorCode.Google_SDK_SUCCESS)
        {
            // Login data is "token|clientId".
            sdkToken = msg.Split("|".ToCharArray())[0];
            clientid = msg.Split("|".ToCharArray())[1];
            SendGoogleLoginResultToServer();
        }
        else
        {
            ForceInputCtrl.ShowForceInputPanel(false);
            Debug.Log(string.Format("Failed login, code={0}, msg={1}", code, msg));
        }
    }

    private void OnGoogleLogoutResult(int code, string msg)
    {
        Debug.Log(string.Format("GooglePlayCallbackMessage OnMobLogoutResult  success , code={0}, msg={1}", code, msg));
        // A non-success logout code is ignored.
        if (code == GoogleErrorCode.Google_SDK_SUCCESS)
        {
            Main.ReturnTOLogin(true, true);
        }
    }

    /// <summary>
    /// 谷歌充值回调！
    /// </summary>
    public void OnGooglePayResult(int code, string data)
    {
        // Code 0 means success; the entry is saved before sending so it survives a failed request.
        if (code == 0)
        {
            //存储数据!
            receiptStorage.AddReceiptToLocal(data);
            SendData(data);
        }
        else
        {
            ForceInputCtrl.ShowForceInputPanel(false);
        }
    }

    private void SendData(string data, bool isRe = false)
    {
        // The entry must split on '|' into exactly ten fields, in the order of SendCodeToServer's
        // parameters; any other count sends nothing and leaves the entry stored.
        string[] array = data.Split('|');
        if(array != null && array.Length == 10)
        {
            StartCoroutine(SendCodeToServer(array[0], array[1], array[2], array[3], array[4], array[5], array[6], array[7], array[8], array[9], data, isRe));
        }
    }
    IEnumerator SendCodeToServer(string transactionid,string inappDataSignature,string money,string orderID,string packageName,string productId,string purchaseTime,string purchaseState,string developerPayload,string purchaseToken,string reciptData, bool isRe = false)
    {
        StringBuilder strbld = new StringBuilder();

        strbld.AppendFormat("{0}chargeAndroidgoogle.py",DownloadManager.loginServerInfo);

        WWWForm form = new WWWForm();

        form.AddField("transactionid", transactionid);
        form.AddField("inappDataSignature", inappDataSignature);
        form.AddField("money", money);
        form.AddField("orderId", orderID);
        form.AddField("packageName", packageName);
        form.AddField("productId", productId);
        form.AddField("purchaseTime", purchaseTime);
        form.AddField("purchaseState", purchaseState);
        form.AddField("developerPayload", developerPayload);
        form.AddField("purchaseToken", purchaseToken);

        Debug.Log("WWWForm GooglePlay " + form.ToString());
        WWW www = new WWW(strbld.ToString(), form);

        yield return www;

        Debug.Log("Google PayURL:" + www.url);
        ForceInputCtrl.ShowForceInputPanel(false);
        if (www.error != null)
        {
            Debug.LogError("GooglePlay 请求失败 : orderId " + orderID + " productId " + productId + " packageName " + packageName);
        }
        else
        {
            Debug.Log("request ok : " + www.text);

            // The whole reply must be an integer, or int.Parse throws. A code outside the enum
            // becomes a notice keyed by its number, since an unnamed enum value's ToString gives
            // the number.
            EGooglePlayResult result = (EGooglePlayResult)int.Parse(www.text);
            if (result == EGooglePlayResult.GOOGLECHARGE_SUCC)
            {
            	AdjustUtil.GetInstance().TrackRevenue();
				FaceBookUtil.GetInstance().FacebookEventPurchase(money);
				AdWordsUtil.GetInstance().AdWordsPayTrack(productId, money);
                // A non-numeric transaction id is reported as 0 because the parse exception is
                // swallowed.
                long transactionid2 = 0;
                try
                {
                    transactionid2 = long.Parse(transactionid);
                }
                catch 
                { 
                    
                }
                RechargeManager.GetInstance().AddOrder(transactionid2);
                // Passes the full stored string, so the suffix match removes that exact entry
                // along with any duplicates.
                receiptStorage.RemoveReceiptToLocal(reciptData);
                if(isRe)
                {
                    CheckRePay();
                }
            }
            else
            {
				MUtils.ShowNotice(StormLocalization.Get(result.ToString()));
            }
        }
    }

    /// <summary>
    /// 通过拿到的sdktoken，上传到自己的服务器进行登陆
    /// </summary>
    private static string GetGoogleLoginResultToServerUrl()
    {
        string geteUrl = null;
        string gameCode = "4";
        // Hashes token, game code "4" and a fixed suffix, then uppercases the result; the token is
        // also URL-encoded for the query.
        string safeMd5 = MUtils.Get16Md5Str(sdkToken + gameCode + "LOGIN_SIGN_SALT_PLACEHOLDER").ToUpper();
        string sign = MUtils.UrlEncode(sdkToken);
        geteUrl = string.Format(DownloadManager.loginServerInfo + GoogleConfig.loginMethod, sign, gameCode, safeMd5, clientid);
        return geteUrl;
    }

    private static void SendGoogleLoginResultToServer()
    {
        string url = GetGoogleLoginResultToServerUrl();

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendGoogleLoginResultToServer Url = null ");
            return;
        }
        // Flags and saved prefs are updated before the request starts, and GetLoginResult handles
        // the reply.
        LevelManagerLogin.isGoogleLogin = true;
        LevelManagerLogin.isFacebookLogin = false;
        LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);
        LevelManagerLogin.SavePlayerPrefs();
        print("SendGoogleLoginResultToServer Url:" + DownloadManager.loginServerInfo);
        NetService.instance.StartNewCoroutine(url, LevelManagerLogin.GetInstance().GetLoginResult,false,false);
    }
}
