/*
 * Drives the Juhe iOS payment handshake. JuheIosSendToServerSign stores the SDK's original string
 * and requests a signature from the game server. GetSignResult passes the server payload, with
 * that stored string, to JuheIosSdk.RealPay, and JuheIosPayOver reports the outcome. A second sign
 * request before the reply overwrites the stored string.
 */
using UnityEngine;

/// <summary>
/// ios 聚合渠道，支付成功后，回调给unity的消息，用于发送游戏服务端进行签名和校验
/// </summary>
public class JuheIosCallback : MonoBehaviour
{
    /// <summary>
    /// Formatted with app id, game code "4" and hash in {0}, {1} and {2}, after the login server
    /// base.
    /// </summary>
    public const string signMethod = "juHeIosSignature.py?appId={0}&gameCode={1}&safeMd5={2}";
    private string originGenStr;

    public void JuheIosSendToServerSign(string originStr)
    {   
        this.originGenStr = originStr;

        this.SendSignStringToServer(string.Empty);
    }

    public void JuheIosPayOver(string result)
    {
        ForceInputCtrl.ShowForceInputPanel(false);
        // Only the exact string "1" counts as a purchase; any other result just turns the input
        // panel off.
        if (result == "1")
        {
            RechargeManager.GetInstance().OnBuySuccess("success");
        }
    }

    //发送签名请求给游戏服务端，由游戏服务端校验返回后，进行真正的支付
    private void SendSignStringToServer(string signString)
    {
        string url = GetJuheSignStringToServerUrl(signString);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendSignStringToServer Url = null ");
            return;
        }

        Debug.Log("SendSignStringToServer Url:" + url);
        NetService.instance.StartNewCoroutine(url, new RequestTextCallBack(GetSignResult));
    }

    /// <summary>
    /// 生成发往UP的签名校验地址
    /// </summary>
    /// <param name="signString"></param>
    /// <returns></returns>
    private static string GetJuheSignStringToServerUrl(string signString)
    {
        string url = DownloadManager.loginServerInfo;
        string ret = null;
        string appId = DownloadManager.AppId;
        // The hash input is the app id followed by a fixed salt, passed through Get16Md5Str and
        // uppercased.
        string tmpStr = MUtils.Get16Md5Str(appId + "SIGN_SALT_PLACEHOLDER").ToUpper();

        ret = string.Format(url + signMethod, appId, "4", tmpStr);

        return ret;
    }

    private void GetSignResult(string str)
    {
        // An empty reply only turns the input panel off, as does every branch below except
        // success.
        if (string.IsNullOrEmpty(str))
        {
            ForceInputCtrl.ShowForceInputPanel(false);
            return;
        }

        Debug.Log("GetSignResult resultStr = " + str);

        string[] array = str.Split(new char[] { '&' });

        // array[0] must parse as an integer, and on success array[1] is the signed payload, so the
        // reply needs an '&'.
        switch ((EmErrorNotice)int.Parse(array[0]))
        {
            case EmErrorNotice.JUHEIOSSIGNATURE_SUCC:
                Debug.Log("JUHEANDROIDSIGNATURE_SUCC JuheIosSdk.realPay()");
                JuheIosSdk.GetInstance().RealPay(array[1], this.originGenStr);
                break;

            case EmErrorNotice.JUHEIOSSIGNATURE_FAIL:
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(array[0])).ToString()));
                ForceInputCtrl.ShowForceInputPanel(false);
                break;

            case EmErrorNotice.JUHEIOSSIGNATURE_APPID_CANNOT_NULL:
            case EmErrorNotice.JUHEIOSSIGNATURE_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.JUHEIOSSIGNATURE_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.JUHEIOSSIGNATURE_SAFEMD5_ERROE:
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(array[0])).ToString()));
                ForceInputCtrl.ShowForceInputPanel(false);
                break;

            default:
                ForceInputCtrl.ShowForceInputPanel(false);
                break;
        }
    }
}
