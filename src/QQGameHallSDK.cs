/*
 * Connects the game to the QQ game hall on a desktop build. On init it reads the hall's launch
 * arguments into a key/value map, quits unless the ID, Key and PROCPARA values are present (or
 * is_debug is set), and connects to the hall through the native helper. Login, purchase, token and
 * blue-VIP requests are built from those values plus the logged-in user and server, each signed
 * with an upper-cased MD5 string of the joined fields. Purchases finish by launching
 * GameBuyWeb.exe or the system browser. Blue-VIP status lives in instance fields whose expiry
 * checks use a server clock offset.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using LitJson;
using System.Collections;

public class QQGameHallSDK : BasePlatform
{
    /// <summary>
    /// Set by pxPlatformInit so other code can reach the active hall platform instance statically.
    /// </summary>
    public static QQGameHallSDK mInstance;

    public static string APPID = "QQGAME_APP_ID";
    public static string PF = "qqgame";

    //是否使用测试身份
    public bool is_debug = false;

    private string debug_text = "debug_text";

    //启动参数
    Dictionary<string, string> mCmdLineArgs;

    public override void pxPlatformInit()
    {
        // mInstance is assigned before Init, so the static reference exists even when Init quits
        // or returns early.
        mInstance = this;
        Init();
    }

    //游戏登录
    public override void pxPlatformLogin()
    {
        Debug.Log("LoginQQGameHall:" + GetQQID());

        // Sends the hall ID and Key read from the launch arguments to the login server's
        // loginQQGame.py handler.
        LevelManagerLogin.GetInstance().SDKLoginLoginServer("loginQQGame.py", GetQQID(), GetQQKey());
    }

    public override void pxPlatformExit()
    {
        ReleaseQQGame();
    }

    private void Init()
    {
        // isInit comes from BasePlatform; every call after the first, including the ones GetValue
        // makes, returns here.
        if (isInit)
        {
            return;
        }

        Debug.Log("初始化 Qqgamehall");

        // Set before parsing so that the GetQQID, GetQQKey and GetQQProcPara calls below, which
        // call Init again through GetValue, return at once instead of recursing.
        isInit = true;
        string[] command_string_array = System.Environment.GetCommandLineArgs();

        debug_text = "QQGameHall启动参数：";

        for (int i = 0; i < command_string_array.Length; i++)
        {
            debug_text = debug_text + command_string_array[i] + " ";
        }

        Debug.Log(debug_text);

        mCmdLineArgs = ParseArgs(command_string_array);

        // If any of the three values is missing the hall connection is never made and UIN and
        // sessionStr stay unset; when is_debug is true the game keeps running instead of quitting.
        if (GetQQID() == string.Empty || GetQQKey() == string.Empty || GetQQProcPara() == string.Empty)
        {
            if (!is_debug)
            {
                Application.Quit();
            }

            return;
        }

        // UIN and sessionStr are inherited fields; they take the hall ID and Key.
        UIN = GetQQID();
        sessionStr = GetQQKey();

        ConnectQQGame();
    }

    //解析启动参数
    private Dictionary<string, string> ParseArgs(string[] args_strings)
    {
        // Only arguments containing "ID=" are read; each is split on commas, and each piece on "="
        // with the first two parts kept as key and value. For example "ID=123,Key=abc,PROCPARA=xy"
        // yields ID, Key and PROCPARA entries, and "Key=a=b" stores just "a". Pieces without "="
        // are skipped, and a key seen twice makes Dictionary.Add throw ArgumentException.
        Dictionary<string, string> args_dic = new Dictionary<string, string>();

        for (int i = 0; i < args_strings.Length; i++)
        {
            if (args_strings[i].IndexOf("ID=") > -1)
            {
                string[] disvalue_para_strings = args_strings[i].Split(",".ToCharArray());

                for (int j = 0; j < disvalue_para_strings.Length; j++)
                {
                    string[] disvalue_args = disvalue_para_strings[j].Split("=".ToCharArray());

                    if (disvalue_args.Length >= 2)
                    {
                        args_dic.Add(disvalue_args[0], disvalue_args[1]);
                    }
                }
            }
        }

        return args_dic;
    }

    //获取启动参数
    private string GetValue(string key)
    {
        // mCmdLineArgs stays null until Init parses the arguments, so Init runs first; keys are
        // matched case-sensitively, and a missing key yields an empty string rather than null.
        Init();

        if (mCmdLineArgs.ContainsKey(key))
        {
            return mCmdLineArgs[key];
        }
        else
        {
            return string.Empty;
        }
    }

    //获取ProcPara字段的值
    private string GetQQProcPara()
    {
        return GetValue("PROCPARA");
    }

    //获取ID字段的值
    public string GetQQID()
    {
        return GetValue("ID");
    }

    //获取Key字段的值
    public string GetQQKey()
    {
        return GetValue("Key");
    }

    //是否是蓝钻
    public bool IsBlueVip()
    {
        // Adding mTimeDelta shifts the local clock onto the hall server's clock. With server time
        // 1000 and local 990 the delta is 10, so a later local 995 compares as 1005 against the
        // expiry.
        long now = MUtils.GetTimeStamp() + mTimeDelta;
        return mIsBlueVip && (mVipValidTime > now);
    }

    //是否是豪华蓝钻
    public bool IsSuperBlueVip()
    {
        // Same clock-shifted expiry check as IsBlueVip, on the super flag and its expiry time.
        long now = MUtils.GetTimeStamp() + mTimeDelta;
        return mIsSuperBlueVip && (mSuperVipValidTime > now);
    }

    //是否是年费蓝钻
    public bool IsYearBlueVip()
    {
        // Same clock-shifted expiry check as IsBlueVip, on the yearly flag and its expiry time.
        long now = MUtils.GetTimeStamp() + mTimeDelta;
        return mIsBlueYearVip && (mYearVipValidTime > now);
    }

    //连接QQ游戏大厅
    private void ConnectQQGame()
    {
        Debug.Log("ConnectQQGame。。。");

        // The helper library path is built from Application.dataPath with a backslash separator
        // and passed to the native call together with the PROCPARA value.
        string bao_dll_path = Path.Combine(Application.dataPath, "Plugins\\QQGameProcMsgHelper.dll");
        int result = QQGameConnectHelper.ConnectQQGame(new StringBuilder(GetQQProcPara()), new StringBuilder(bao_dll_path));

        // The native call returns 0 on success; any other code is only logged, and nothing
        // retries.
        if (result == 0)
        {
            Debug.Log("connect qqgame ok!");
        }
        else
        {
            Debug.Log("connect qqgame fail! code:" + result + " " + bao_dll_path);
        }
    }

    //与游戏大厅连接断开
    private void ReleaseQQGame()
    {
        Debug.Log("ReleaseQQGame");

        QQGameConnectHelper.ReleaseQQGame();
    }

    //获取请求时的地址
    public string GetRequestOrdIDURL(ChargeTemplateVO chargeTemp)
    {
        // Every value in the request and its hash comes from the logged-in user, the hall Key, the
        // selected server and the charge template.
        string openId = LevelManagerLogin.userID;
        string accessToken = GetQQKey();
        string appId = APPID;
        string serverId = LevelManagerLogin.GetEffectServerInfo().serverID.ToString();
        string pf = PF;
        string productId = chargeTemp.appstoreType.ToString();
        // Amount is chargeRmb times ten, cut to an integer: a chargeRmb of 6 gives "60".
        string amount = ((int)(chargeTemp.chargeRmb * 10)).ToString();
        string productName = StormLocalization.Get(chargeTemp.nameLangId);
        string productDesc = StormLocalization.Get(chargeTemp.nameLangId);

        string goodsurl = "http://cdn.example/imgs/" + StaticDataCenter.GetIconImageData(chargeTemp.iconID).imageName + ".png";

        // The hash input joins these fields in this fixed order and ends with a fixed key string;
        // productName, productDesc and gameCode are sent but not covered by it.
        string befor_md5 = openId + accessToken + appId + serverId + pf + productId + amount + goodsurl + "CHANNEL_MD5_KEY";

        string md5str = MUtils.Get16Md5Str(befor_md5).ToUpper();

        StringBuilder req_url = new StringBuilder();

        req_url.Append(DownloadManager.loginServerInfo);

        req_url.Append("qqGameBuyGoods.py?");

        req_url.AppendFormat("{0}={1}&", "passportId", openId);
        req_url.AppendFormat("{0}={1}&", "sdkToken", accessToken);
        req_url.AppendFormat("{0}={1}&", "sdkAppId", appId);
        req_url.AppendFormat("{0}={1}&", "serverId", serverId);
        req_url.AppendFormat("{0}={1}&", "pf", pf);
        req_url.AppendFormat("{0}={1}&", "productId", productId);
        req_url.AppendFormat("{0}={1}&", "amount", amount);
        // Names and descriptions are URL-encoded twice, while the other values, including
        // goodsurl, are appended without encoding.
        req_url.AppendFormat("{0}={1}&", "productName", MUtils.UrlEncode(MUtils.UrlEncode(productName)));
        req_url.AppendFormat("{0}={1}&", "productDesc", MUtils.UrlEncode(MUtils.UrlEncode(productDesc)));
        req_url.AppendFormat("{0}={1}&", "goodsurl", goodsurl);
        req_url.AppendFormat("{0}={1}&", "gameCode", "4");
        // safeMd5 is the last pair, so it carries no trailing ampersand.
        req_url.AppendFormat("{0}={1}", "safeMd5", md5str);

        Debug.Log("QQGameSDK Pay Request:" + req_url.ToString());

        return req_url.ToString();
    }

    public void Pay(string url)
    {
        // The result panel is opened before the external purchase window starts.
        UIPanelManagerLocal.instance.OpenPanel("City/RechrgeResultPanel", new object[0]);

        // Every "&" in the request URL becomes "~" so the whole URL travels as one param value;
        // the "&param=" joined next is not affected because it is added afterwards.
        url = url.Replace("&", "~");

        string launch_url = "http://minigame.qq.com/plat/social_hall/app_frame/?appid=" + APPID + "&param=" + "buy" + "|" + url;

        Debug.Log("QQGameHallSDK.Pay  :  " + launch_url);

        // Logs the launch URL with the "~" marks turned back into "&" for reading; the launched
        // URL keeps them.
        Debug.Log(launch_url.Replace("~", "&"));

        // GetWebExePath names GameBuyWeb.exe beside the running executable; it is started with the
        // launch URL as its argument.
        Process.Start(GetWebExePath(), launch_url);
    }

    public void PayBlueVip()
    {
        ((RechargeResultPanel)UIPanelManagerLocal.instance.OpenPanel("City/RechrgeResultPanel", new object[0])).mMode = RECHARGE_MODE.QQ_BLUE_VIP_PAY;
        ForceInputCtrl.ShowForceInputPanel(false, null, false, 0);
        // The param value is just "openVip", with no request URL or hash, unlike Pay.
        string launch_url = "http://minigame.qq.com/plat/social_hall/app_frame/?appid=" + APPID + "&param=" + "openVip";

        Debug.Log("QQGameHallSDK.PayBlueVip " + launch_url);

        Process.Start(GetWebExePath(), launch_url);
    }

    public void PayYearVip()
    {
        ((RechargeResultPanel)UIPanelManagerLocal.instance.OpenPanel("City/RechrgeResultPanel", new object[0])).mMode = RECHARGE_MODE.QQ_BLUE_VIP_PAY;
        ForceInputCtrl.ShowForceInputPanel(false, null, false, 0);
        // Unlike the other purchases, the yearly one opens pay.qq.com in the system browser
        // through Application.OpenURL, with APPID inserted into the aid value.
        string launch_url = string.Format("http://pay.qq.com/qzone/index.shtml?aid=game{0}.yop&paytime=year", APPID);

        Debug.Log("QQGameHallSDK.PayBlueVip " + launch_url);

        Application.OpenURL(launch_url);
    }

    public void PayBlueVipRenewal()
    {
        string action_id = "UM170116134923629";
        string token_type = "1";

        // The token request runs as a coroutine on NetService.instance; the panel and launch
        // happen only inside the callback, which GetToken invokes only when a token came back.
        NetService.instance.StartCoroutine(GetToken(action_id, token_type, (string token) =>
        {
            ((RechargeResultPanel)UIPanelManagerLocal.instance.OpenPanel("City/RechrgeResultPanel", new object[0])).mMode = RECHARGE_MODE.QQ_BLUE_VIP_RENEWAL;
            string launch_url = "http://minigame.qq.com/plat/social_hall/app_frame/?appid=" + APPID + "&param=" + "renewVip" + "|" + action_id + "|" + token;

            Debug.Log("QQGameHallSDK.PayBlueVipRenewal " + launch_url);

            Process.Start(GetWebExePath(), launch_url);
        }));
    }

    /// <summary>
    /// Callback type GetToken uses to hand back the token string.
    /// </summary>
    public delegate void StringDelegate(string s);

    IEnumerator GetToken(string action_id, string token_type, StringDelegate callback)
    {
        string passportId = LevelManagerLogin.userID;
        string sdkToken = GetQQKey();
        string sdkAppId = APPID;
        string serverId = LevelManagerLogin.GetEffectServerInfo().serverID.ToString();
        string pf = PF;

        // Signed the same way as the purchase request: the fields in this order plus the fixed key
        // string, hashed and upper-cased.
        string before_md5_str = passportId + sdkToken + sdkAppId + serverId + pf + action_id + token_type + "CHANNEL_MD5_KEY";

        string md5Str = MUtils.Get16Md5Str(before_md5_str).ToUpper();

        string url = DownloadManager.loginServerInfo + string.Format("qqGameToken.py?passportId={0}&sdkToken={1}&sdkAppId={2}&serverId={3}&pf={4}&discountid={5}&tokentype={6}&gameCode={7}&safeMd5={8}",
            passportId, sdkToken, sdkAppId, serverId, pf, action_id, token_type, "4", md5Str);

        Debug.Log("QQGameHallSDK.PayBlueVipRenewal " + url);

        // WWW sends a GET request; the coroutine resumes once it completes.
        WWW www = new WWW(url);

        yield return www;

        string token = string.Empty;

        Debug.Log("error:" + www.error + " text:" + www.text);

        // On a transport error token stays empty, no notice is shown and the callback is skipped.
        if (string.IsNullOrEmpty(www.error))
        {
            // The reply is expected as "code&token"; int.Parse throws on a non-numeric code, and a
            // 20300 reply without a second field throws IndexOutOfRangeException.
            string[] resultArr = www.text.Split('&');

            int result = int.Parse(resultArr[0]);

            if (result != 20300)
            {
                // Any code other than 20300 is cast to QQGameEnum and its name used as the
                // localization key for the notice.
                MUtils.ShowNotice(StormLocalization.Get(((QQGameEnum)result).ToString()));
            }
            else
            {
                token = resultArr[1];
            }
        }

        if (token != string.Empty)
        {
            if (callback != null)
                callback(token);
        }
    }

    public void SendBluevipInfoRequest(bool is_renew = false)
    {
        string appid = APPID;
        string pf = PF;
        string renew = is_renew ? "1" : "0";
        string uin = LevelManagerLogin.userID;
        // The hash covers uin, Key, appid, pf and the renew flag ("1" or "0") plus the fixed key
        // string.
        string befor_md5 = uin + GetQQKey() + appid + pf + renew + "CHANNEL_MD5_KEY";
        string md5str = MUtils.Get16Md5Str(befor_md5).ToUpper();

        // Config.SDKQQGAMESDKQueryBluevipUrl is appended to the login server address and used as a
        // format string fed, in order, uin, Key, appid, pf, renew, the game code and the hash.
        string vip_url = string.Format(DownloadManager.loginServerInfo + Config.SDKQQGAMESDKQueryBluevipUrl, uin, GetQQKey(), appid, pf, renew, "4", md5str);
        Debug.Log(vip_url);

        if (string.IsNullOrEmpty(vip_url))
        {
            Debug.LogError("QQGameBlueVipRequest vip_url = null ");
            return;
        }

        // OnBluevipResponse receives the reply text.
        NetService.instance.StartNewCoroutine(vip_url, OnBluevipResponse);
    }

    public void OnBluevipResponse(string str)
    {
        Debug.Log("OnBluevipResponse resultStr = " + str);
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        string[] resultArr = str.Split('&');
        int result = -1;
        // TryParse leaves result at 0 when the first field is not a number; the code is only
        // logged as an EmErrorNotice name and no VIP field changes here.
        int.TryParse(resultArr[0], out result);
        Debug.LogError(((EmErrorNotice)result).ToString());
    }
    //通过JSON解析蓝钻信息
    void ParseBlueVip(string vipinfo)
    {
        // Expects a JSON object with serverTime, blueVipLevel and, for each of the blue, yearly
        // and super tiers, a 0/1 flag and an expiry time; any nonzero flag counts as true.
        JsonData info2 = JsonMapper.ToObject(vipinfo);

        //玩家QQ大厅服务器上当前时间
        long nowTime = (long)info2["serverTime"];

        // Stores how far the hall server clock is ahead of the local one; the IsBlueVip family and
        // IsCanBlueVipRenewal add it back to the local time.
        mTimeDelta = nowTime - MUtils.GetTimeStamp();

        //玩家蓝驻等级
        mBlueVipLevel = (int)info2["blueVipLevel"];

        //年费蓝钻
        mIsBlueYearVip = (int)info2["isBlueYearVip"] == 0 ? false : true;
        //年费蓝钻有效期
        mYearVipValidTime = (int)info2["yearVipValidTime"];
        //蓝钻
        mIsBlueVip = (int)info2["isBlueVip"] == 0 ? false : true;
        //蓝钻有效期
        mVipValidTime = (int)info2["vipValidTime"];
        //豪华蓝钻
        mIsSuperBlueVip = (int)info2["isSuperBlueVip"] == 0 ? false : true;
        //豪华蓝钻有效期
        mSuperVipValidTime = (int)info2["superVipValidTime"];
    }

    //获取时间差
    private long mTimeDelta = 0;
    //蓝钻等级
    public int mBlueVipLevel = 0;
    //是否是蓝钻
    public bool mIsBlueVip = false;
    //蓝钻有效期
    private long mVipValidTime = 0;
    //年费蓝钻
    public bool mIsBlueYearVip = false;
    //年费蓝钻有效期
    private long mYearVipValidTime = 0;
    //豪华蓝钻
    public bool mIsSuperBlueVip = false;
    //豪华蓝钻有效期
    private long mSuperVipValidTime = 0;

    private string GetWebExePath()
    {
        // The path comes from the current process's main module, not Application.dataPath, so it
        // points at the directory holding the game executable.
        string str = Process.GetCurrentProcess().MainModule.FileName;

        FileInfo fileInfo = new FileInfo(str);

        string path = fileInfo.Directory + "\\GameBuyWeb.exe";
        Debug.Log(path);
        return path;
    }

    public bool IsCanBlueVipRenewal()
    {
        if (mIsBlueVip)
        {
            long now = MUtils.GetTimeStamp() + mTimeDelta;

            // The distance to expiry is made absolute, so this returns true within three days on
            // either side of mVipValidTime, and only when mIsBlueVip is set. With expiry 1,000,000
            // and now 800,000 the gap is 200,000, below 3 * 86400 = 259,200, giving true; with now
            // 1,300,000 the gap is 300,000, giving false.
            long deltaTime = mVipValidTime - now;

            if (deltaTime < 0)
                deltaTime = -deltaTime;

            //3天
            if (deltaTime < 3 * 86400)
            {
                return true;
            }
        }

        return false;
    }
}
