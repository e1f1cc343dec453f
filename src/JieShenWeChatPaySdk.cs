using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using UnityEngine;
using LitJson;

public class JieShenWeChatPaySdk
{
    /// <summary>
    /// Filled by string.Format in order: title, amount times 100, para_id, app_id, bill number,
    /// then the notify URL.
    /// </summary>
    private const string OrderUrl =
        "http://pay.jieshenkj.com:8080/zx_wxsm_pay/zx_wxsm_order.do?body={0}&total_fee={1}&para_id={2}&app_id={3}&order_no={4}&type=3&notify_url={5}";

    private const string OrderWapUrl = "http://lftpay.jieshenkj.com/wx_pay/pufawxh5";

    private const string para_id = "YOUR_PARA_ID";

    private const string app_id = "YOUR_APP_ID";

    private const string jieshenKey = "YOUR_JIESHEN_KEY";

    enum DownloadStatus
    {
        DownloadBegin,
        DownloadEnd,
        DownloadFail,
    }

    /// <summary>
    /// Set and read only inside GetPayUrl(string); the form-based coroutine does not touch it.
    /// </summary>
    private DownloadStatus downloadStatus;

    /// <summary>
    /// Created on the first GetInstance call and reused after that.
    /// </summary>
    private static JieShenWeChatPaySdk _instance;

    public JieShenWeChatPaySdk()
    {

    }

    public static JieShenWeChatPaySdk GetInstance()
    {
        if (_instance == null)
        {
            _instance = new JieShenWeChatPaySdk();
        }
        return _instance;
    }

    public void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle,
        string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {

        Debug.Log("jie shen wechat pay " + amount + " " + paramBillNo + " " + paramBillTitle);
        // The amount is multiplied by 100, so an amount of 6 sends total_fee=600. The notify URL
        // is the login server address followed by the charge method path.
        string url = string.Format(OrderUrl, paramBillTitle, (amount * 100).ToString(), para_id, app_id, paramBillNo,
            DownloadManager.loginServerInfo + JieShenPayConfig.chargeMethod);

        Debug.Log("url : " + url);
        Main.GetInstance().StartCoroutine(GetPayUrl(url));
    }

    public void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle,
        string paramRoleId)
    {

        string total_fee = (amount * 100).ToString();
        // The signature input joins para_id, app_id, bill number, fee and key in this order. It is
        // trimmed and hashed, and the lowercase digest is sent as the sign field.
        string tempMd5 = para_id + app_id + paramBillNo + total_fee + jieshenKey;
        string md5Str = MUtils.Get32Md5StrNew(tempMd5.Trim()).ToLower();
        Main.GetInstance().StartCoroutine(GetPayUrl(paramBillTitle,total_fee,paramBillNo,paramRoleId,md5Str));

    }
    public IEnumerator GetPayUrl(string body,string total_free,string order_no,string paramRoleId,string md5Str)
    {
        WWWForm form = new WWWForm();
        form.AddField("body", body, Encoding.UTF8);
        form.AddField("total_fee", total_free);
        form.AddField("para_id", para_id);
        form.AddField("app_id", app_id);
        form.AddField("order_no", order_no);
        form.AddField("notify_url", DownloadManager.loginServerInfo + JieShenPayConfig.chargeWapMethod);
        form.AddField("attach", string.Empty);
        // child_para_id and device_id are always sent with these fixed values.
        form.AddField("child_para_id", 1);
        form.AddField("device_id", 4);
        form.AddField("userIdentity", paramRoleId);
        form.AddField("sign", md5Str);
        WWW www = new WWW(OrderWapUrl,form);
        yield return www;
        // On any transport error the body is not parsed; only an error is logged.
        if (string.IsNullOrEmpty(www.error))
        {
            JsonData jsonToken = JsonMapper.ToObject(www.text);
            // The status is read and logged, but it does not decide whether the pay URL is opened.
            int statusCode = (int)jsonToken["status"];
            string payUrl = (string)jsonToken["pay_url"];
            Debug.Log(statusCode);
          
            Application.OpenURL(payUrl);
            UIPanelManagerLocal.instance.OpenPanel("City/RechrgeResultPanel");
           
        }
        else
        {
            Debug.LogError("www request is wrong!");
        }
        // Runs on both branches, so the input-blocking panel is hidden once the request ends.
        ForceInputCtrl.ShowForceInputPanel(false);

    }


    public IEnumerator GetPayUrl(string url)
    {
        downloadStatus = DownloadStatus.DownloadBegin;
        string payUrl = null;
        HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
        request.Method = WebRequestMethods.Http.Post;

        try
        {
            // GetResponse runs before the coroutine's first yield, so the status is already End or
            // Fail when the yield is reached.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                if (response != null)
                {
                    using (Stream s = response.GetResponseStream())
                    {
                        if (s != null)
                        {
                            StreamReader streamReader = new StreamReader(s, Encoding.UTF8);
                            // The whole response body is used as the payment URL.
                            payUrl = streamReader.ReadToEnd();
                            Debug.Log("payurl : " + payUrl);
                            response.Close();
                            streamReader.Close();
                            downloadStatus = DownloadStatus.DownloadEnd;
                        }
                        else
                        {
                            downloadStatus = DownloadStatus.DownloadFail;
                        }
                    }
                }
                else
                {
                    downloadStatus = DownloadStatus.DownloadFail;
                }
            }

        }
        catch (Exception e)
        {
            Debug.LogError(e);
            downloadStatus = DownloadStatus.DownloadFail;
        }

        yield return downloadStatus != DownloadStatus.DownloadBegin;

        if (downloadStatus == DownloadStatus.DownloadEnd)
        {
            Application.OpenURL(payUrl);
            UIPanelManagerLocal.instance.OpenPanel("City/RechrgeResultPanel");
        }
        else
        {
            Debug.Log("download fail");
        }
        // Reached on success and on failure alike.
        ForceInputCtrl.ShowForceInputPanel(false);
    }

}
