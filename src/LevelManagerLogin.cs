/*
 * Runs the login scene. It loads saved credentials from PlayerPrefs and picks a login route:
 * platform SDK, Facebook, Google, guest, or account and password. It sends signed HTTP requests to
 * a login center, parses the '&'-separated replies, and then logs into a chosen game server.
 * Control flows through SetLoginState, which runs the action for a LoginState, records it in
 * curLoginState and, when extra arguments are given, forwards them to CurStateDoSomething so
 * panels can start network operations. GetUrl and GetLongUrl build each request, and a matching
 * Get...Result callback handles its reply. Most state lives in public static fields, and
 * SetGameServerInfoByStr must fill the server list before login replies can be matched to servers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Scene-level manager for login; the instance runs state changes and receives NetService
/// callbacks, while the shared login data sits in static fields so other classes can read it
/// without the component.
/// </summary>
public class LevelManagerLogin : LevelManagerBase
{
    /// <summary>
    /// Set by Awake, cleared by OnDestroy, and lazily created by GetInstance.
    /// </summary>
    private static LevelManagerLogin instance;

    /// <summary>
    /// 登录相关
    /// </summary>
    public static List<GameServerVO> gameServersDataAll;
    /// <summary>
    /// Status image names indexed by a server's serverState; GetLastServerStatus uses index 0 for a
    /// server missing from the list and an empty string for an out-of-range state.
    /// </summary>
    public static string[] imageStatus = new string[] { "BQ_WEIHU", "BQ_NEW", "BQ_HOT" };
    public static string[] imageTag = new string[] { "", "BQ_newsevers_01", "bq_huobao_01" };
    /// <summary>
    /// Filled by LoginLoginServerOK with the last server named in the login reply, if that server
    /// exists in gameServersDataAll.
    /// </summary>
    public static GameServerVO lastLoginGameServer;
    /// <summary>
    /// Highest-priority choice in GetEffectServerInfo; also set by SetSelectedServer, by
    /// SetGameServerInfoByStr when still null, and by LoginLoginServerOK.
    /// </summary>
    public static GameServerVO curSlectedGameServer;
    /// <summary>
    /// Servers this account has played on, rebuilt from each successful login reply and stored
    /// newest-first after the reverse in LoginLoginServerOK.
    /// </summary>
    public static List<GameServerEverLogedVO> everLoginedServerList;
    /// <summary>
    /// Guest-login flag; persisted by SavePlayerPrefs and overwritten by the game-server reply in
    /// GetLoginGameResult.
    /// </summary>
    public static bool isYKLogin = false;
    /// <summary>
    /// The temp* fields hold registration input until GetNormalRegistResult sees a success code and
    /// copies them into the live login fields.
    /// </summary>
    public static bool tempisYKLogin = false;
    public static bool isFacebookLogin = false;
    public static bool isGoogleLogin = false;
    /// <summary>
    /// Account shown and saved for the current login; for a guest it becomes a display label built
    /// in YKLoginSuccess.
    /// </summary>
    public static string loginAccount = string.Empty;
    public static string loginPassword = string.Empty;
    public static string temploginAccount = string.Empty;
    public static string temploginPassword = string.Empty;
    /// <summary>
    /// Account history, most recent first while the app runs; SavePlayerPrefs writes it as a
    /// '|'-joined string.
    /// </summary>
    public static List<string> everLoginAccountLst = new List<string>();
    /// <summary>
    /// Taken from field 4 of a successful game-server reply.
    /// </summary>
    public static SafeInt uniqueId = 0;

    //登陆中心返回
    public static string userID;
    /// <summary>
    /// userID and userCode come from fields 1 and 2 of a successful login-center reply and are
    /// inserted into the game-server URLs and the account-bind message.
    /// </summary>
    public static string userCode;

    //获取地址列表相关
    LinkedList<string> currentServerList;


    /// <summary>
    /// 每次输完密码后，进入login界面是否弹出绑定安全邮箱面板
    /// </summary>
    public static bool everOpendBindAccountPanel = false;

    /// <summary>
    /// 是否正在绑定账号
    /// </summary>
    public static bool isBindAccountIng = false;

    /// <summary>
    /// Consumed by LoginStart: when set, it sends the login through the platform controller and is
    /// then reset to false.
    /// </summary>
    public static bool isSwitchUser = false;

    /// <summary>
    /// Cache only; the property re-reads PlayerPrefs on every get, so this initial value is never
    /// what callers see.
    /// </summary>
    static bool isShowUserAgreenment = true;
    public static bool IsShowUserAgreenment
    {
        get
        {
            // GetInt without a default returns 0 for a missing key, so the agreement counts as not
            // shown until the setter stores 1, e.g. on a fresh install this getter yields false.
            isShowUserAgreenment = PlayerPrefs.GetInt("IsShowUserAgreenment") == 1;
            return isShowUserAgreenment;
        }
        set
        {
            isShowUserAgreenment = value;
            PlayerPrefs.SetInt("IsShowUserAgreenment", isShowUserAgreenment ? 1 : 0);
        }
    }


    static bool isShowProtectNotice = true;
    public static bool IsShowProtectNotice
    {
        get
        {
            // Unlike the agreement flag, this passes default 1, so a fresh install yields true and
            // YKLogin opens the protect-notice panel until the setter stores false.
            isShowProtectNotice = PlayerPrefs.GetInt("IsShowProtectNotice", 1) == 1;
            return isShowProtectNotice;
        }
        set
        {
            isShowProtectNotice = value;
            PlayerPrefs.SetInt("IsShowProtectNotice", isShowProtectNotice ? 1 : 0);
        }
    }

    /// <summary>
    /// 当前登陆状态
    /// </summary>
    public static LoginState curLoginState = LoginState.LS_NONE;

    /// <summary>
    /// Lazily adds the component to Main's level manager object; AddComponent runs Awake, which
    /// also assigns instance and loads the saved login prefs.
    /// </summary>
    public static LevelManagerLogin GetInstance()
    {
        if (instance == null)
        {
            instance = Main.GetInstance().levelManagerGo.AddComponent<LevelManagerLogin>();
        }
        return instance;
    }

    /// <summary>
    /// Picks the server to use by priority: explicit selection, then last-logged-in server, then
    /// the last entry of the downloaded list, else null. For example, with nothing selected and
    /// list [1,2,3], server 3 is returned.
    /// </summary>
    public static GameServerVO GetEffectServerInfo()
    {
        if (curSlectedGameServer != null)
            return curSlectedGameServer;

        if (lastLoginGameServer != null)
            return lastLoginGameServer;

        if (gameServersDataAll != null && gameServersDataAll.Count != 0)
            return gameServersDataAll[gameServersDataAll.Count - 1];

        return null;
    }

    /// <summary>
    /// Returns an empty string when no server resolves or its id is zero or negative; GetLongUrl
    /// places this value in both the signature and the URL.
    /// </summary>
    public static string GetEffectServerId()
    {
        GameServerVO serverInfo = GetEffectServerInfo();

        if (serverInfo == null || serverInfo.serverID <= 0)
            return string.Empty;
                
        return serverInfo.serverID.ToString();
    }

    public void SetSelectedServer(GameServerVO server)
    {
        curSlectedGameServer = server;
    }

    //================================================================

    private void Awake()
    {
        // Assigning here covers both a scene-placed component and one made by GetInstance, and
        // loading prefs here means the static login fields are populated before StartLevel runs.
        instance = this;
        GetPlayerPrefs();

    }

    private void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Entry point of the login level: shows the login background, closes the splash, and starts
    /// the state machine.
    /// </summary>
    public override void StartLevel()
    {
        MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.EndSecondLoad, "完成二次加载");
        UIPanelManagerLocal.instance.OpenPanelIndependent("Login/UILoginBgPanel");
        UIPanelManagerGlobal.instance.ClosePanel("Login/UISplashPanel", true);

        // The platform SDK is initialised only when arriving straight from the splash state, not
        // when returning to login from elsewhere.
        if (Main.prevState == GameState.GS_SPLASH)
        {
            PlatformManager.InitPlatform();
        }

        SetLoginState(LoginState.LS_LOGIN_START);
    }

    /// <summary>
    /// 初始化UI panel
    /// </summary>
    public override void InitUIPanel()
    {
        // Drops the local panel manager if one exists; panels are opened afterwards through
        // UIPanelManagerLocal.instance.
        if (UIPanelManagerLocal.instance != null)
        {
            UIPanelManagerLocal.Release();
        }
    }


    /// <summary>
    /// 释放本场景资源
    /// </summary>
    public override void Release(bool half = false)
    {
    }

    //=====================================================
    //================= login system ======================

    public static void SetLoginInfo(bool isYK, string account, string password)
    {
        isYKLogin = isYK;
        loginAccount = account;
        loginPassword = password;
    }

    public static void SetLoginInfoTemp(bool isYK, string account, string password)
    {
        tempisYKLogin = isYK;
        temploginAccount = account;
        temploginPassword = password;
    }

    /// <summary>
    /// Persists the live login fields; for a guest it stops before touching account history.
    /// Otherwise the current account moves to the front, e.g. history [b,a] after logging in as a
    /// becomes [a,b] and is stored as "a|b|".
    /// </summary>
    public static void SavePlayerPrefs()
    {
        PlayerPrefs.SetInt("FBLX_IsYKLogin", isYKLogin ? 1 : 0);
        PlayerPrefs.SetString("FBLX_LoginAccount", loginAccount);
        PlayerPrefs.SetString("FBLX_LoginPassword", loginPassword);
        PlayerPrefs.SetInt("FBLX_Facebook", isFacebookLogin ? 1 : 0);
        PlayerPrefs.SetInt("FBLX_Google", isGoogleLogin ? 1 : 0);
        if (isYKLogin)
            return;

        //记录登记过的名称
        if (everLoginAccountLst.Contains(loginAccount))
        {
            everLoginAccountLst.Remove(loginAccount);
        }

        everLoginAccountLst.Insert(0, loginAccount);

        string everLoginAccountStr = string.Empty;
        foreach (string value in everLoginAccountLst)
        {
            everLoginAccountStr += value + "|";
        }
        PlayerPrefs.SetString("FBLX_EverLoginAccount", everLoginAccountStr);
    }

    /// <summary>
    /// Restores the login fields written by SavePlayerPrefs; missing keys give false or empty
    /// values.
    /// </summary>
    public static void GetPlayerPrefs()
    {
        isYKLogin = PlayerPrefs.GetInt("FBLX_IsYKLogin", 0) == 1;
        loginAccount = PlayerPrefs.GetString("FBLX_LoginAccount", string.Empty);
        loginPassword = PlayerPrefs.GetString("FBLX_LoginPassword", string.Empty);
        isFacebookLogin = PlayerPrefs.GetInt("FBLX_Facebook", 0) == 1;
        isGoogleLogin = PlayerPrefs.GetInt("FBLX_Google", 0) == 1;

        string everLoginAccountStr = PlayerPrefs.GetString("FBLX_EverLoginAccount", string.Empty);
        // RemoveEmptyEntries drops the trailing empty piece left by the "|" after every account,
        // and any empty account written earlier.
        string[] aryAccounts = everLoginAccountStr.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
        everLoginAccountLst.Clear();
        foreach (string account in aryAccounts)
        {
            // Inserting each entry at the front builds the list in the reverse of the stored
            // order, e.g. stored "a|b|" becomes [b, a].
            everLoginAccountLst.Insert(0, account);
        }
    }

    /// <summary>
    /// Returns the first history entry, or an empty string when the history is empty.
    /// </summary>
    public static string GetLastAccount()
    {
        string lastAccount = null;
        if (everLoginAccountLst.Count > 0)
        {
            lastAccount = everLoginAccountLst[0];
        }

        if (lastAccount == null)
        {
            return string.Empty;
        }

        return lastAccount;
    }

    /// <summary>
    /// Does nothing for an account not in history. If the removed account is the current one, its
    /// credentials are cleared first; SavePlayerPrefs then re-inserts the current loginAccount at
    /// the front, and an empty name written that way is dropped on the next load.
    /// </summary>
    public static void RemoveAccount(string account)
    {
        if (everLoginAccountLst.Contains(account))
        {
            if (loginAccount == account)
            {
                loginAccount = string.Empty;
                loginPassword = string.Empty;
            }
            everLoginAccountLst.Remove(account);
            SavePlayerPrefs();
        }
    }


    /// <summary>
    /// 设置login 状态
    /// </summary>
    /// <param name="ls"></param>
    public void SetLoginState(LoginState ls, params object[] args)
    {
        TDDebug.LogLoad("LevelManagerLogin from " + curLoginState.ToString() + " to " + ls.ToString(), DebugLevel.Info);

        switch (ls)
        {
            case LoginState.LS_LOGIN_START:
                LoginStart();
                break;

            case LoginState.LS_CHOOSE_LOGIN_TYPE:
                ChooseLoginType();
                break;

            case LoginState.LS_LOGIN_SUCCESS:
                UILoadingPanel.Hide();
                UIPanelManagerLocal.instance.OpenPanel("Login/UILoginServerPanel");
                break;

            case LoginState.LS_CHOOSE_SERVER:
                UIPanelManagerLocal.instance.OpenPanel("Login/ChooseServerPanel");
                break;

            case LoginState.LS_USER_AGREENMENT:

                UIPanelManagerLocal.instance.OpenPanel("Login/UserAgreenmentPanel");
                break;

            // Opening the panel is skipped when arguments are present, because the call then
            // carries a registration request for CurStateDoSomething.
            case LoginState.LS_NEW_REGIST:
                if (args.Length == 0)
                {
                    UIPanelManagerLocal.instance.OpenPanel("Login/LoginAndRegistpanel", 1);
                }
                break;
            case LoginState.LS_NEW_LOGIN_REGIST:
                if (args.Length == 0)
                {
                    // Auto-login: a non-guest with both a saved account and password goes straight
                    // to the login center, and otherwise the login/register panel opens. After a
                    // credential failure the password has been cleared, so this opens the panel.
                    if (!isYKLogin && !string.IsNullOrEmpty(loginAccount) && !string.IsNullOrEmpty(loginPassword))
                    {
                        AccountLoginCenterServer(loginAccount, loginPassword);
                    }
                    else
                    {
                        UIPanelManagerLocal.instance.OpenPanel("Login/LoginAndRegistpanel");
                    }
                }

                break;
            case LoginState.LS_FIND_PASSWORD:
                if (args.Length == 0)
                {
                    UIPanelManagerLocal.instance.OpenPanel("Login/FindPasswordpanel");
                }

                break;



            case LoginState.LS_LOGIN_GAMESERVER:
                LoginGameServer();

                break;

        }

        // Assigned after the action, so a nested SetLoginState inside that action is overwritten.
        // For example, LS_LOGIN_START with no saved account calls
        // SetLoginState(LS_CHOOSE_LOGIN_TYPE), and on return curLoginState is set back to
        // LS_LOGIN_START.
        curLoginState = ls;

        // CurStateDoSomething switches on curLoginState, so it relies on the assignment above
        // having already happened.
        if (args.Length > 0)
            CurStateDoSomething(args);
    }


    /// <summary>
    /// Logs into the game server stored in the effective server info; the agreement must be
    /// accepted first, or the agreement panel is shown instead.
    /// </summary>
    void LoginGameServer()
    {
        // While the blocking input overlay from an earlier request is up, no second game-server
        // request is started.
        if (ForceInputCtrl.IsActive())
        {

            return;
        }

        if (IsShowUserAgreenment)
        {
            SetLoginState(LoginState.LS_USER_AGREENMENT);
            return;
        }
        float waitTime = 0;
        // For the two QuickSDK platform types the overlay is shown with a wait time of 3; other
        // platforms pass 0.
        if (
            PlatformManager.platformType == PlatformManager.PLATFORM_QUICKSDK
           || PlatformManager.platformType == PlatformManager.PLATFORM_QUICKSDK_IOS
            ) {
            waitTime = 3;
        }

        ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"), false, waitTime);

        //网络发消息进入服务器
        NetService.instance.StartNewCoroutine(GetUrl(EURLTYPE.E_URL_GAMESERVER), GetLoginGameResult, true, true);
    }

    /// <summary>
    /// Handles the game-server reply, split on '&amp;' with the result code in field 0. On success
    /// the client switches its message URL to the chosen server and requests further data; every
    /// parsed branch ends by hiding the input overlay.
    /// </summary>
    void GetLoginGameResult(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("Login_LoginserverFeedBack_null"));
            Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerFail);
            return;
        }

        string[] returns = str.Split(new char[] { '&' });
        switch ((EmErrorNotice)int.Parse(returns[0]))
        {
            case EmErrorNotice.LOGIN_SUCC:

                // Success layout: field 3 is the guest flag (1 means guest), field 4 the unique
                // id, and fields 5 and 6 the compress and encode flags, read only when the reply
                // has at least 7 fields.
                isYKLogin = int.Parse(returns[3]) == 1;
                uniqueId = int.Parse(returns[4]);
                if (returns.Length > 6)
                {
                    NetService.NET_MESSAGE_COMPRESS = int.Parse(returns[5]) == 1;
                    NetService.NET_MESSAGE_ENCODE = int.Parse(returns[6]) == 1;
                }


                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerOK);
                MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.EnterGame, "进入游戏");
                // Points NetService at the same server used for this login, so subsequent game
                // messages go there.
                SetGameServerUrl();
                everOpendBindAccountPanel = false;

                SystemGCHandler.RequestKey();
                RoleDataCenter.RequestLouder("登录", StaticDataCenter.GetConstVO().hornloginrequesttime);

                break;
            case EmErrorNotice.PLATFORM_FAIL:
                // The notice receives Main's game object and a method name, so dismissing it calls
                // that method on Main.
                EmErrorNotice errorCodeF = (EmErrorNotice)int.Parse(returns[0]);
                MUtils.ShowNotice(StormLocalization.Get(errorCodeF.ToString()), Main.GetInstance().gameObject, "SendMessageCallReturnTOLogin");

                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerFail);
                break;
            case EmErrorNotice.PLATFORM_WHITE:
                EmErrorNotice errorCodeW1 = EmErrorNotice.PLATFORM_WHITE;
                MUtils.ShowNotice(StormLocalization.Get(errorCodeW1.ToString()));
                break;
            case EmErrorNotice.PLATFORM_BLACK:
                // For this code the server supplies the message text itself in field 1.
                MUtils.ShowNotice(returns[1]);
                break;
            default:
                Debug.Log("AUTHEN_FAIL");
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()));
                break;
        }
        ForceInputCtrl.ShowForceInputPanel(false);
    }

    /// <summary>
    /// Formats Config.GameServerSendMsgUrl with the effective server's url, port and userID; with
    /// no server it only logs and leaves the NetService URL unchanged.
    /// </summary>
    static void SetGameServerUrl()
    {
        GameServerVO curServerInfo = GetEffectServerInfo();
        if (curServerInfo == null)
        {
            Debug.Log("SetGameServerUrl is null");
        }
        else
        {
            string url1 = string.Format(Config.GameServerSendMsgUrl, curServerInfo.url, curServerInfo.port, userID);
            NetService.instance.SetUrl(url1);
        }
    }


    /// <summary> login state functions </summary>
    void LoginStart()
    {

        Debug.Log("LoginStart1");

        UILoadingPanel.Hide();

        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ShowLoginUI);
        MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.BeginLogin, "开始登陆");
        if(isSwitchUser)
        {
            Debug.Log("LoginStart2:" + isSwitchUser);
            BasePlatform platCtrl = PlatformManager.GetCurrentPlatformController();
            if (platCtrl != null)
            {
                // With no platform controller the user picks a login type instead; either way
                // isSwitchUser is reset so the next start uses the normal route.
                platCtrl.pxUserLoginCenterServer();
            }
            else
            {
                SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
            }
            isSwitchUser = false;
        }
        else if (PlatformManager.PlatformLoginDirectly())
        {
            AccountLogin();
        }
        else
        {
            Debug.Log("LoginStart3:" + isYKLogin + "_" + loginAccount);
            if (isFacebookLogin)
            {
                Debug.Log("FacebookLogin LoginStart loginServerInfo:" + DownloadManager.loginServerInfo);
                FaceBookUtil.GetInstance().FaceBookLogin();
            }
            else if (isGoogleLogin)
            {
                Debug.Log("GoogleLogin  LoginStart loginServerInfo:" + DownloadManager.loginServerInfo);
                GooglePlayGameSDK.GoogleLogin();
            }
            else if (string.IsNullOrEmpty(loginAccount))
            {
                SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
            }
            else if (isYKLogin)
            {
                YKLogin();
            }
            else
            {
                AccountLogin();
            }

        }

    }

    void ChooseLoginType()
    {
        UIPanelManagerLocal.instance.OpenPanel("Login/ChooseLoginTypePanel");
    }


    /// <summary>
    /// Runs the operation a panel asked for, choosing by the state just set and the
    /// LoginCenterOpType in args[0]; the remaining args are the operation's strings in the order
    /// each target method takes them.
    /// </summary>
    void CurStateDoSomething(params object[] args)
    {
        switch (curLoginState)
        {
            // The state name is spelled LS_LOING_CENTERSERVER in the enum; this state has no
            // action in SetLoginState and only dispatches here.
            case LoginState.LS_LOING_CENTERSERVER:
                switch ((LoginCenterOpType)args[0])
                {
                    case LoginCenterOpType.LOGIN_OP_ACCOUTLOGIN:
                        AccountLogin();
                        break;
                    case LoginCenterOpType.LOGIN_OP_GUESTLOGIN:
                        YKLogin();
                        break;
                }
                break;
            case LoginState.LS_NEW_LOGIN_REGIST:
            case LoginState.LS_NEW_REGIST:
                switch ((LoginCenterOpType)args[0])
                {
                    case LoginCenterOpType.LOGIN_OP_NORMALOGIN:
                        // Example: SetLoginState(LS_NEW_LOGIN_REGIST, LOGIN_OP_NORMALOGIN, "acc",
                        // "pwd") skips the panel and calls AccountLoginCenterServer("acc", "pwd").
                        AccountLoginCenterServer(args[1].ToString(), args[2].ToString());
                        break;
                    case LoginCenterOpType.LOGIN_OP_USERREGISTER:
                        RegistAccountNormal(args[1].ToString(), args[2].ToString(), args[3].ToString());
                        break;
                    case LoginCenterOpType.LOGIN_OP_PHONEREGISTER:
                        RegistAccountPhoneNew(args[1].ToString(), args[2].ToString(), args[3].ToString());
                        break;
                    case LoginCenterOpType.LOING_OP_GETPHONECODE:
                        GetPhoneVarifyCode(args[1].ToString());
                        break;
                }
                break;
            case LoginState.LS_FIND_PASSWORD:
                switch ((LoginCenterOpType)args[0])
                {
                    case LoginCenterOpType.LOGIN_OP_FINDPWD:
                        SendFindPassword(args[1].ToString(), args[2].ToString(), args[3].ToString());
                        break;
                }
                break;

        }
    }

    /// <summary>
    /// Hands account login to the platform SDK through PlatformManager.
    /// </summary>
    public void AccountLogin()
    {
        /*中心服走平台SDK*/
        PlatformManager.LoginIn();
    }

    /// <summary>
    /// Guest login through the login center; when the protect notice is still due, only that panel
    /// opens and no request is sent.
    /// </summary>
    public void YKLogin()
    {

        if (IsShowProtectNotice)
        {
            UIPanelManagerLocal.instance.OpenPanel("Login/ProtectNoticePanel");
            return;
        }

        /*游客登陆走中心服*/
        ForceInputCtrl.ShowForceInputPanel(true);
        // An empty URL means GetUrl built nothing for this type; the overlay shown just above is
        // hidden again before returning.
        string url = GetUrl(EURLTYPE.E_URL_GUESTLOGINCENTER);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("LoginServer loginUrl = null ");
            ForceInputCtrl.ShowForceInputPanel(false);
            return;
        }
        //中心服游客登陆准备
        SetLoginInfo(true, "Guest", string.Empty);

        ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"));
        NetService.instance.StartNewCoroutine(url, GetLoginResult);
    }

    /// <summary>
    /// Builds the guest display name from the login-center userID, so it must run after
    /// LoginLoginServerOK has read field 1. For example, userID "12345678" (8 chars) gives the
    /// localized guest prefix + "1234..", and "12345" gives prefix + "12345".
    /// </summary>
    void YKLoginSuccess()
    {
        //记录游客登陆的账户
        if (userID.Length > 6)
        {

            loginAccount = StormLocalization.GetGULK("Login_YouKe") + userID.Substring(0, 4) + "..";
        }
        else
        {
            loginAccount = StormLocalization.GetGULK("Login_YouKe") + userID;
        }
        SetLoginInfo(true, loginAccount, string.Empty);
    }
    #region 2.0账户密码登陆以及游客登陆


    /// <summary>
    /// Account and password login. Facebook and Google flags are cleared so the next LoginStart
    /// uses the saved account, and the credentials are stored before the reply arrives because
    /// GetLoginResult saves them on success.
    /// </summary>
    void AccountLoginCenterServer(string account, string password)
    {
        string url = GetUrl(EURLTYPE.E_URL_NORMALLOGINCENTER, account, password);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("regist Url = null ");
            return;
        }
        isFacebookLogin = false;
        isGoogleLogin = false;
        SetLoginInfo(false, account, password);

        ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"));

        NetService.instance.StartNewCoroutine(url, GetLoginResult, false, true);
    }

    /// <summary>
    /// Credentials go into the temp fields, not the live ones; GetNormalRegistResult copies them
    /// over only on a success code.
    /// </summary>
    void RegistAccountNormal(string account, string password, string phoneNumber)
    {
        string url = GetUrl(EURLTYPE.E_URL_NORMALREGISTER, account, password, phoneNumber);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("regist Url = null ");
            return;
        }
        SetLoginInfoTemp(false, account, password);

        ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"));

        NetService.instance.StartNewCoroutine(url, GetNormalRegistResult);
    }

    /// <summary>
    /// Unlike RegistAccountNormal, this writes the phone number straight into the live login fields
    /// with an empty password.
    /// </summary>
    void RegistAccountPhoneNew(string phoneNumber, string password, string varifyCode)
    {
        string url = GetUrl(EURLTYPE.E_URL_NEWPHONEREGISTER, phoneNumber, password, varifyCode);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("regist Url = null ");
            return;
        }
        SetLoginInfo(false, phoneNumber, string.Empty);

        ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"));

        NetService.instance.StartNewCoroutine(url, GetNormalRegistResult);

    }

    /// <summary>
    /// Requests a registration SMS code; GetPhoneVarifyCodeResult reports the outcome on the phone
    /// registration panel.
    /// </summary>
    void GetPhoneVarifyCode(string phoneNumber)
    {
        string url = GetUrl(EURLTYPE.E_URL_PHONEVARIFYCODE, phoneNumber);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("get code Url = null ");
            return;
        }

        ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"));

        NetService.instance.StartNewCoroutine(url, GetPhoneVarifyCodeResult);

    }

    /// <summary>
    /// The account becomes the live login account with no password, so after a successful reset the
    /// login panel opens for the new password.
    /// </summary>
    void SendFindPassword(string account, string phoneNumber, string identifyCode)
    {
        string url = GetUrl(EURLTYPE.E_URL_FINDPASSWARD, account, phoneNumber, identifyCode);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("get code Url = null ");
            return;
        }

        SetLoginInfo(false, account, string.Empty);

        ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"));

        NetService.instance.StartNewCoroutine(url, GetFindPasswordResult);

    }
    #endregion 2.0 账户密码登陆以及游客登陆


    #region 外部sdk需要的接口

    //平台SDK的登陆接口
    public void SDKLoginLoginServer(string loginMethod, string uin, string sessionStr)
    {
        string url = GetUrl(EURLTYPE.E_URL_SDKLOGINCENTER, loginMethod, uin, sessionStr);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("LoginServer loginUrl = null ");
            return;
        }

        float waitTime = 0;
        // QuickSDK builds get a wait time of 3 on the input overlay, as in LoginGameServer.
        if (PlatformManager.platformType == PlatformManager.PLATFORM_QUICKSDK
            ||PlatformManager.platformType == PlatformManager.PLATFORM_QUICKSDK_IOS
            )
        {
            Debug.Log("quickSDK 安卓版本 SDKLoginLoginServer");
            waitTime = 3;
        }

        SetLoginInfo(false, string.Empty, string.Empty);

        ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"), false, waitTime);

        NetService.instance.StartNewCoroutine(url, GetLoginResult);
        
    }
    #endregion 外部sdk需要的接口

    /// <summary>
    /// Requests a password-reset code; the reply is shown by GetFindVarifyCodeResult.
    /// </summary>
    public void GetFindPasswordVarifyCode(string account, string phoneNumber)
    {
        string url = GetUrl(EURLTYPE.E_URL_FINDPWDVARIFYCODE, account, phoneNumber);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("get code Url = null ");
            return;
        }

        ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"));

        NetService.instance.StartNewCoroutine(url, GetFindVarifyCodeResult);
    }

    /// <summary>
    /// Older phone registration taking a phone number and code; it uses the E_RUL_PHONEREGISTER
    /// spelling and shares GetNormalRegistResult with the other registrations.
    /// </summary>
    public void RegistAccountPhone(string phoneNumber, string varifyCode)
    {
        string url = GetUrl(EURLTYPE.E_RUL_PHONEREGISTER, phoneNumber, varifyCode);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("regist Url = null ");
            return;
        }
        SetLoginInfo(false, phoneNumber, string.Empty);

        ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"));

        NetService.instance.StartNewCoroutine(url, GetNormalRegistResult);
    }

    #region 回复结果返回

    //中心服登录成功返回
    public void GetLoginResult(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
            return;
        }

        TDDebug.LogLoad("GetLoginResult resultStr = " + str.Split(new char[] { '&' })[0]);

        string[] returns = str.Split(new char[] { '&' });
        int statusCode = -1;
        int.TryParse(returns[0], out statusCode);



        switch ((EmErrorNotice)statusCode)
        {
            case EmErrorNotice.LOGIN_SUCC:
            case EmErrorNotice.LOGINUC_SUCC:
            case EmErrorNotice.LOGINMI_SUCC:
            case EmErrorNotice.LOGINHUAWEI_SUCC:
            case EmErrorNotice.LOGIN360_SUCC:
            case EmErrorNotice.LOGINWDJ_SUCC:
            case EmErrorNotice.LOGINLENOVO_SUCC:
            case EmErrorNotice.LOGINBAIDU_SUCC:
            case EmErrorNotice.LOGINTENCENT_SUCC:
            case EmErrorNotice.LOGINWECHAT_SUCC:
            case EmErrorNotice.LOGINVIVO_SUCC:
            case EmErrorNotice.LOGINGOOGLE_SUCC:
            case EmErrorNotice.LOGINQUICK_SUCC:
            case EmErrorNotice.LOGINQUICKIOS_SUCC:
            case EmErrorNotice.LOGINYIJIE_SUCC:
            case EmErrorNotice.LOGINSKYLINE_SUCC:
            case EmErrorNotice.LOGINXMLY_SUCC:
            case EmErrorNotice.LOGINMF_SUCC:
            case EmErrorNotice.LOGINQQGAME_SUCC:
            case EmErrorNotice.LOGINMOB_SUCC:
            case EmErrorNotice.LOGIN_PLAYIOS_SUCC:
            case EmErrorNotice.LOGINFACEBOOK_SUCC:
            case EmErrorNotice.LOGINZQ_SUCC:
                // LoginLoginServerOK returns false only when the reply has fewer than 3 fields;
                // then the user is sent back to login type selection.
                if (LoginLoginServerOK(returns))
                {
                    MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.EndLogin, "完成登录");
                    // Saving here persists the credentials set before the request; guest logins
                    // skip the history update inside SavePlayerPrefs.
                    SavePlayerPrefs();
                    Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerOK);
                    ReyunUtil.LoginAccount(userID);
                    DataEyeUtil.GetInstance().DataEyeLogin(userID);
                    FaceBookUtil.GetInstance().FacebookEvent("login_account");
                }
                else
                {
                    SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
                }

                // Runs for every success code, whether or not the reply parsed.
                PlatformManager.OnLoginCenterServer();
                break;
            case EmErrorNotice.FINDPASSWORD_SUCC:
                SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
                break;
            case EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL:
            case EmErrorNotice.LOGIN_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.LOGIN_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.LOGIN_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.LOGIN_SAFEMD5_ERROE:
            case EmErrorNotice.LOGIN_PASSWORD_ERROR:
                // The password is cleared but the account kept, so the login panel can be refilled
                // and auto-login in LS_NEW_LOGIN_REGIST will not retry.
                SetLoginInfo(false, loginAccount, string.Empty);
                LoginLoginServerFail(returns[0], (EmErrorNotice)statusCode);
                break;
            default:
                SetLoginInfo(false, loginAccount, string.Empty);
                // Re-entering the current state reruns its action, for example reopening the panel
                // for LS_NEW_LOGIN_REGIST, before the error notice is shown.
                SetLoginState(curLoginState);

                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()));
                break;
        }
    }

    /// <summary>
    /// Shows the error on the open login panel, or reaches the login panel through
    /// LS_NEW_LOGIN_REGIST when none is open; it then reports a general failure mark and, for known
    /// codes, a specific one.
    /// </summary>
    void LoginLoginServerFail(string errorCode, EmErrorNotice errorNotice)
    {
        if (UINormalLoginpanel.UiPhone != null)
        {
            UINormalLoginpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(errorCode)).ToString());
        }
        else
        {
            SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
        }

        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail);

        switch (errorNotice)
        {
            case EmErrorNotice.LOGIN_PASSWORD_ERROR:
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail_LOGIN_PASSWORD_ERROR);
                break;
            case EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL:
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail_LOGIN_USERNAME_CANNOT_NULL);
                break;
            case EmErrorNotice.LOGIN_PASSWORD_CANNOT_NULL:
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail_LOGIN_PASSWORD_CANNOT_NULL);
                break;
            case EmErrorNotice.LOGIN_GAMECODE_CANNOT_NULL:
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail_LOGIN_GAMECODE_CANNOT_NULL);
                break;
            case EmErrorNotice.LOGIN_SAFEMD5_CANNOT_NULL:
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail_LOGIN_SAFEMD5_CANNOT_NULL);
                break;
            case EmErrorNotice.LOGIN_SAFEMD5_ERROE:
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail_LOGIN_SAFEMD5_ERROE);
                break;
        }
    }
    /// <summary>
    /// Parses a successful login-center reply: field 1 is userID, field 2 userCode, and each later
    /// field is "serverId|name|level|headIcon" for a server the account has played. It rebuilds the
    /// played-server list and selects a server, then either binds the account or moves to
    /// LS_LOGIN_SUCCESS.
    /// </summary>
    bool LoginLoginServerOK(string[] returns)
    {
        // The game notice and tracking event fire only while the game is in its login state.
        if (Main.curState == GameState.GS_LOGIN)
        {
            Main.GetInstance().OpenGameNotice(true);
            AdjustUtil.GetInstance().TrackEvent("af_login");
        }
        //用户id检测
        if (returns.Length > 1)
        {
            userID = returns[1];
        }

        if (returns.Length > 2)
        {
            userCode = returns[2];
        }
        else
        {
            Debug.LogError("未收到登录成功的用户码：" + returns[0]);
            return false;
        }

        // The guest label is built only after userID has been read above.
        if (isYKLogin)
        {
            YKLoginSuccess();
        }

        if (currentServerList == null)
        {
            currentServerList = new LinkedList<string>();
        }
        currentServerList.Clear();



        if (everLoginedServerList == null)
        {
            everLoginedServerList = new List<GameServerEverLogedVO>();
        }
        everLoginedServerList.Clear();


        // Both fields are nulled before GetEffectServerInfo, so the default choice is the last
        // entry of the downloaded list, or null if that list is empty.
        lastLoginGameServer = null;
        curSlectedGameServer = null;
        curSlectedGameServer = GetEffectServerInfo();

        //服务器列表解析，需要和接口保持统一
        for (int i = 3; i < returns.Length; i++)
        {
            GameServerEverLogedVO gsev = new GameServerEverLogedVO();
            string[] ents = returns[i].Split('|');

            // Ids missing from gameServersDataAll give null and the entry is skipped below, so
            // entries in everLoginedServerList always have serverVOInfo set.
            gsev.serverVOInfo = GetGameServers(int.Parse(ents[0]));
            if (ents.Length > 1 && !string.IsNullOrEmpty(ents[1]))
            {
                gsev.name = ents[1];
            }
            if (ents.Length > 2 && !string.IsNullOrEmpty(ents[2]))
            {
                gsev.level = int.Parse(ents[2]);
            }
            if (ents.Length > 3 && !string.IsNullOrEmpty(ents[3]))
            {
                gsev.headIcon = int.Parse(ents[3]);
            }
            if (gsev.serverVOInfo != null)
            {
                currentServerList.AddLast(ents[0]);
                everLoginedServerList.Add(gsev);
            }
        }

        // Reversing puts the most recently listed server first, matching the server chosen from
        // currentServerList.Last below.
        everLoginedServerList.Reverse();

        if (currentServerList != null && currentServerList.Count > 0)
        {
            //以前登陆过
            //上次登陆的区服
            lastLoginGameServer = GetGameServers(int.Parse(currentServerList.Last.Value));
            curSlectedGameServer = lastLoginGameServer;
        }

        // During an account bind the reply is used to send the bind message instead of advancing
        // the login state, and the flag is cleared so the next login proceeds normally.
        if (isBindAccountIng)
        {
            RoleCGMessage.CG_Role_Bind(long.Parse(userID), userCode, true);
            isBindAccountIng = false;
        }
        else
        {
            SetLoginState(LoginState.LS_LOGIN_SUCCESS);
        }

        return true;
    }

    /// <summary>
    /// Handles replies to all registration requests. Success copies the temp credentials into the
    /// live fields, saves them without the password, and continues as a login using the same reply
    /// layout; failures show the message on whichever registration panel is open.
    /// </summary>
    void GetNormalRegistResult(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
            return;
        }

        TDDebug.LogLoad("GetNormalRegistResult resultStr = " + str.Split(new char[] { '&' })[0]);

        string[] returns = str.Split(new char[] { '&' });
        switch ((EmErrorNotice)int.Parse(returns[0]))
        {
            case EmErrorNotice.NEWPHONEREGISTERED_SUCC:
            case EmErrorNotice.PHONEREGISTERED_SUCC:
            case EmErrorNotice.LOGIN_SUCC:

                isYKLogin = tempisYKLogin;
                loginAccount = temploginAccount;
                loginPassword = temploginPassword;
                // The password is dropped before SavePlayerPrefs, so a registered password is not
                // written to prefs here.
                SetLoginInfo(false, loginAccount, string.Empty);
                SavePlayerPrefs();

                EmErrorNotice errorCode = (EmErrorNotice)int.Parse(returns[0]);
                MUtils.ShowNotice(StormLocalization.Get(errorCode.ToString()));
                // Invoke calls by method name, so renaming CloseLogPanel would stop the panel from
                // closing after 2 seconds.
                Invoke("CloseLogPanel", 2);

                LoginLoginServerOK(returns);
                ReyunUtil.LoginAccount(returns[1]);
                break;
            case EmErrorNotice.REGISTER_FAILED:
            case EmErrorNotice.REGISTER_USERNAME_CANNOT_NULL:
            case EmErrorNotice.REGISTER_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.REGISTER_CONFIRMPASSWORD_CANNOT_NULL:
            case EmErrorNotice.REGISTER_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.REGISTER_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.REGISTER_USERNAME_TOO_SHORT:
            case EmErrorNotice.REGISTER_USERNAME_TOO_LONG:
            case EmErrorNotice.REGISTER_PASSWORD_TOO_SHORT:
            case EmErrorNotice.REGISTER_PASSWORD_TOO_LONG:
            case EmErrorNotice.REGISTER_CONFIRMPASSWORD_DIFFERENT:
            case EmErrorNotice.REGISTER_SAFEMD5_ERROE:
            case EmErrorNotice.REGISTER_BINDPHONE_NONUMBER:
            case EmErrorNotice.REGISTER_USENAME_USED:
                if (UINormalRegistpanel.UiPhone != null)
                {
                    UINormalRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_NONUMBER:
            case EmErrorNotice.NEWPHONEREGISTERED_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_SAFEMD5_ERROE:
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_USE:
            case EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_ERROR:
            case EmErrorNotice.NEWPHONEREGISTERED_FAILED:

            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_NONUMBER:
            case EmErrorNotice.PHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_SAFEMD5_ERROE:
            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_USE:
            case EmErrorNotice.PHONEREGISTERED_IDENTIFYCODE_ERROR:
            case EmErrorNotice.PHONEREGISTERED_FAILED:
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
            default:
                SetLoginInfo(false, loginAccount, string.Empty);
                SetLoginState(curLoginState);

                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()));
                break;
        }
    }

    /// <summary>
    /// Handles the registration SMS-code reply; each panel call is guarded separately because the
    /// phone panel may be closed.
    /// </summary>
    void GetPhoneVarifyCodeResult(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
            return;
        }

        Debug.Log("GetPhoneVarifyCodeResult resultStr = " + str);
        string[] returns = str.Split(new char[] { '&' });
        switch ((EmErrorNotice)int.Parse(returns[0]))
        {
            case EmErrorNotice.REGISTERFETCHIDENTIFYCODE_SUCC:
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.PhonAuthen_Succ();
                }
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.ResetSendVarifyCodeButton();
                    UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get("Send_VarifyCode_OK");
                }

                break;
            default:
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.ResetSendVarifyCodeButton();
                    UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
        }
    }
    /// <summary>
    /// Handles the password-reset reply. On success the account set by SendFindPassword is saved
    /// without a password, and LS_NEW_LOGIN_REGIST therefore opens the login panel.
    /// </summary>
    void GetFindPasswordResult(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
            return;
        }

        Debug.Log("GetFindPasswordResult resultStr = " + str);
        string[] returns = str.Split(new char[] { '&' });
        switch ((EmErrorNotice)int.Parse(returns[0]))
        {
            case EmErrorNotice.FINDPASSWORD_SUCC:
                MUtils.ShowNotice(StormLocalization.Get("Password_FindBack_OK"));
                SavePlayerPrefs();
                SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
                break;
            default:
                if (UIFindPasswordpanel.UiPhone != null)
                {
                    UIFindPasswordpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
        }

    }

    /// <summary>
    /// Handles the reset-code reply: success shows a global notice, and any other code is shown on
    /// the find-password panel when it is open.
    /// </summary>
    void GetFindVarifyCodeResult(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
            return;
        }

        Debug.Log("GetFindVarifyCodeResult resultStr = " + str);
        string[] returns = str.Split(new char[] { '&' });
        switch ((EmErrorNotice)int.Parse(returns[0]))
        {
            case EmErrorNotice.FINDPASSWORDFETCHIDENTIFYCODE_SUCC:
                MUtils.ShowNotice(StormLocalization.Get("Send_VarifyCode_OK"));
                break;
            default:
                if (UIFindPasswordpanel.UiPhone != null)
                {
                    UIFindPasswordpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
        }
    }

    void LoginLoginServerFail(string[] returns, EmErrorNotice statusCode)
    {
        SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);

        MUtils.ShowNotice(returns[1]);
    }

    /// <summary>
    /// Starts role loading, clears queued notifications, and re-enables automatic ones through a
    /// timer entry keyed "CancelAllNotify" with a delay of 5000.
    /// </summary>
    public void LoginAuthenSucc()
    {
        RoleCGMessage.CG_Loading_Role(true);
        //进入游戏的时候取消所有排队通知
        NotificationManager.GetInstance().CancelAllNotify();

        TimerSchedule.GetInstance().AddSchedule("CancelAllNotify", delegate() { NotificationManager.GetInstance().SetAutoNotify(); }, 5000);

    }

    #endregion 回复结果返回

    #region 获取服务器列表相关

    /// <summary>
    /// Parses the downloaded server list, in which ';' separates a status code from one ',' entry
    /// per server. Status 200 replaces gameServersDataAll and returns true; 201, 202, 203 and other
    /// codes show a notice and return false, as does a non-numeric status.
    /// </summary>
    public static bool SetGameServerInfoByStr(string strResponse)
    {
        TDDebug.LogLogin("SetGameServerInfoByStr =" + strResponse);
        if (string.IsNullOrEmpty(strResponse))
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("DownLoadServerInfoListError"));
            Debug.LogError("下载游戏服列表时发生网络连接错误,请检查您的网络设置");
            return false;
        }

        string[] returns = strResponse.Split(new char[] { ';' });
        //服务器列表解析，需要和接口保持统一
        if (returns.Length > 0)
        {
            //第一个为服务器返回状态
            string strErrCode = returns[0];
            int iErrCode = 200;
            bool bSuccess = int.TryParse(strErrCode, out iErrCode);
            if (bSuccess)
            {
                if (iErrCode == 200)
                {
                    //请求成功
                    if (gameServersDataAll == null)
                        gameServersDataAll = new List<GameServerVO>();

                    gameServersDataAll.Clear();
                    for (int j = 1; j < returns.Length; j++)
                    {
                        string[] entA = returns[j].Split(new char[] { ',' });
                        GameServerVO gsvo = new GameServerVO();
                        int jj = 0;
                        gsvo.serverID = int.Parse(entA[jj++]);
                        gsvo.serverName = entA[jj++];
                        gsvo.url = "http://" + entA[jj++];
                        gsvo.port = entA[jj++];
                        gsvo.serverState = int.Parse(entA[jj++]);
                        //暂时serverState就是serverWorking
                        gsvo.serverWorking = gsvo.serverState;

                        // Field 5 is skipped over and never read.
                        jj++;
                        if (entA.Length > 6)
                        {
                            gsvo.showServerID = int.Parse(entA[jj++]);
                        }
                        else
                        {
                            //根据第一顺序进行区服
                            gsvo.showServerID = gsvo.serverID;
                        }

                        if (entA.Length > 7)
                        {
                            gsvo.linkServerId = int.Parse(entA[7]);
                        }
                        else
                        {
                            gsvo.linkServerId = gsvo.serverID;
                        }

                        if (entA.Length > 8)
                        {
                            gsvo.isHttps = int.Parse(entA[8]);
                            gsvo.httpsServerAddress = entA[9];
                            if (gsvo.isHttps > 0)
                            {
                                gsvo.url = "https://" + entA[9];
                            }
                        }
                        gameServersDataAll.Add(gsvo);
                    }

                    //选中服务器
                    if (gameServersDataAll.Count > 0 && curSlectedGameServer == null)
                    {
                        curSlectedGameServer = gameServersDataAll[gameServersDataAll.Count - 1];
                    }
                    Main.SetGameServerData(gameServersDataAll);

                    // If the server chooser is already open, it is refreshed so it shows the new
                    // list.
                    if (curLoginState == LoginState.LS_CHOOSE_SERVER)
                    {
                        UIChooseServerPanel cs = UIPanelManagerLocal.instance.GetPanelCtrl<UIChooseServerPanel>("Login/ChooseServerPanel");
                        if (cs != null)
                        {
                            cs.RefreshServerAreaList();
                        }
                    }
                    Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ConnectCenterServerEnd);
                    return true;
                }
                else
                {
                    if (iErrCode == 201)
                    {
                        Debug.LogError("请求中心服反馈:客户端批次号无效");
                        MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid"));
                    }
                    else if (iErrCode == 202)
                    {
                        Debug.LogError("请求中心服反馈:无效参数");
                        MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchParamInvalid"));
                    }
                    else if (iErrCode == 203)
                    {
                        Debug.LogError("请求中心服反馈:没有对应服务器列表");
                        MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid_noserverlist"));
                    }
                    else
                    {
                        Debug.LogError("请求中心服反馈:其他错误" + iErrCode);
                        MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid_other") + iErrCode);
                    }
                }
            }
        }
        return false;
    }

    static int SortServerByShowID(GameServerVO d1, GameServerVO d2)
    {
        return -1 * (d2.showServerID.CompareTo(d1.showServerID));
    }
    #endregion


    /// <summary>
    /// Linear search by serverID; returns null when the list has not been downloaded or no entry
    /// matches.
    /// </summary>
    public static GameServerVO GetGameServers(int ID)
    {
        if (gameServersDataAll == null)
        {
            return null;
        }
        foreach (GameServerVO tmp in gameServersDataAll)
        {
            if (tmp.serverID == ID)
            {
                return tmp;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据状态获取  状态图片
    /// </summary>
    /// <returns></returns>
    public static string GetLastServerStatus()
    {
        if (lastLoginGameServer == null)
        {
            return string.Empty;
        }

        GameServerVO curServerInfo = GetGameServers(lastLoginGameServer.serverID);
        if (curServerInfo == null)
        {
            if (imageStatus.Length > 0)
            {
                return imageStatus[0];
            }
            return string.Empty;
        }

        if (curServerInfo.serverState < 0 || curServerInfo.serverState >= imageStatus.Length)
        {
            return string.Empty;
        }
        return imageStatus[curServerInfo.serverState];
    }

    #region 与服务端交互字符串拼装
    /// <summary>
    /// Builds the request URL for a login-center operation. Each case checks for an exact argument
    /// count and leaves the result empty otherwise, and callers treat an empty URL as an error and
    /// stop. The signature is a hash of the key arguments plus a fixed suffix, so its inputs and
    /// the URL arguments must stay in step.
    /// </summary>
    public static string GetUrl(EURLTYPE type, params object[] args)
    {
        string fullUrl = string.Empty;

        string Md5 = string.Empty;
        string deviceID = string.Empty;
        string installUUID = string.Empty;
        string imei = string.Empty;
        string macAddress = string.Empty;
        string sysName = string.Empty;

        sysName = "android";
        macAddress = AndroidIntraction.getMacAddress();
        imei = AndroidIntraction.getIMEI();

        switch (type)
        {
            case EURLTYPE.E_URL_SDKLOGINCENTER:
                {

                    //在android 使用第三方登陆的插件，url需要加上查询条件
                    if (args.Length == 3 && !PlatformManager.PlatformCustomLoginUrl(ref fullUrl, args))
                    {
                        // Unlike the other cases, this hash is not upper-cased, and the user id
                        // and session are joined around "4".
                        Md5 = MUtils.Get16Md5Str(args[1].ToString() + "4" + args[2].ToString() + "SIGN_KEY_PLACEHOLDER");
                        fullUrl = string.Format(DownloadManager.loginServerInfo + Config.SDKLoginServerUrl, args[0].ToString(), args[1].ToString(), args[2].ToString(), "4", Md5);

                    }
                }
                break;

            case EURLTYPE.E_URL_GUESTLOGINCENTER:
                {
                    deviceID = SystemInfo.deviceUniqueIdentifier;
                    // The device id is both signed and sent as a parameter, identifying the guest.
                    Md5 = MUtils.Get16Md5Str(deviceID + installUUID + "4SIGN_KEY_PLACEHOLDER").ToUpper();
                    fullUrl = string.Format(DownloadManager.loginServerInfo + Config.QuickerLoginServerUrl, deviceID, installUUID, "4", Md5);

                }
                break;
            case EURLTYPE.E_URL_NORMALREGISTER:
                {
                    if (args.Length == 3)
                    {
                        // The second argument (password) appears twice in both the signed text and
                        // the URL arguments; the third (phone number) goes last in the URL and is
                        // not signed.
                        Md5 = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + args[1].ToString() + "4SIGN_KEY_PLACEHOLDER").ToUpper();
                        fullUrl = string.Format(DownloadManager.loginServerInfo + Config.NormalRegistUrl, args[0].ToString(), args[1].ToString(), args[1].ToString(), "4", Md5, string.Empty, sysName, deviceID, installUUID, imei, macAddress, 2, args[2].ToString());
                    }

                }
                break;

            case EURLTYPE.E_RUL_PHONEREGISTER:
                {
                    if (args.Length == 2)
                    {
                        Md5 = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + "4SIGN_KEY_PLACEHOLDER").ToUpper();
                        fullUrl = string.Format(DownloadManager.loginServerInfo + Config.PhoneRegisterIrl, args[0].ToString(), args[1].ToString(), "4", Md5, sysName, deviceID, installUUID, imei, macAddress);

                    }

                }
                break;

            case EURLTYPE.E_URL_NEWPHONEREGISTER:
                {
                    if (args.Length == 3)
                    {
                        Md5 = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + args[2].ToString() + "4SIGN_KEY_PLACEHOLDER").ToUpper();
                        fullUrl = string.Format(DownloadManager.loginServerInfo + Config.newPhoneRegisterUrl, args[0].ToString(), args[1].ToString(), args[2].ToString(), "4", Md5, sysName, deviceID, installUUID, imei, macAddress);

                    }

                }
                break;

            case EURLTYPE.E_URL_PHONEVARIFYCODE:
                {
                    if (args.Length == 1)
                    {
                        Md5 = MUtils.Get16Md5Str(args[0].ToString() + "4SIGN_KEY_PLACEHOLDER").ToUpper();
                        fullUrl = string.Format(DownloadManager.loginServerInfo + Config.RegistVarifyCodeUrl, args[0].ToString(), "4", Md5);

                    }
                }
                break;

            case EURLTYPE.E_URL_NORMALLOGINCENTER:
                {

                    if (args.Length == 2)
                    {
                        Md5 = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + "4SIGN_KEY_PLACEHOLDER").ToUpper();
                        fullUrl = string.Format(DownloadManager.loginServerInfo + Config.LoginCenterServerUrl, args[0].ToString(), args[1].ToString(), "4", Md5);

                    }

                }
                break;
            case EURLTYPE.E_URL_FINDPASSWARD:
                {
                    if (args.Length == 3)
                    {

                        Md5 = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + args[2].ToString() + "4SIGN_KEY_PLACEHOLDER").ToUpper();
                        // The hash covers account, phone and code in that order, but the URL puts
                        // an empty string in the second slot and the phone number last.
                        fullUrl = string.Format(DownloadManager.loginServerInfo + Config.FindPasswordUrl, args[0].ToString(), string.Empty, args[2].ToString(), "4", Md5, 2, args[1].ToString());

                    }
                }
                break;
            case EURLTYPE.E_URL_FINDPWDVARIFYCODE:
                {
                    if (args.Length == 2)
                    {
                        Md5 = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + "4SIGN_KEY_PLACEHOLDER").ToUpper();
                        fullUrl = string.Format(DownloadManager.loginServerInfo + Config.FindPasswordVarifyCodeUrl, args[0].ToString(), string.Empty, "4", Md5, 2, args[1].ToString());

                    }
                }
                break;

            case EURLTYPE.E_URL_AWAKEGAME:
            case EURLTYPE.E_URL_GAMESERVER:
                {
                    fullUrl = GetLongUrl(type);
                }
                break;
        }
        return fullUrl;
    }
    /// <summary>
    /// Builds the long URLs that carry full device and platform details. For E_URL_AWAKEGAME the
    /// values are signed; for E_URL_GAMESERVER the effective server's address is used with userID
    /// and userCode. Returns null when the type matches neither or no server is resolved.
    /// </summary>
    static string GetLongUrl(EURLTYPE type)
    {
        string fullUrl = null;


        string Md5 = string.Empty;
        string deviceID = string.Empty;
        string installUUID = string.Empty;
        string imei = string.Empty;
        string macAddress = string.Empty;
        string sysName = "windows";
        string location = string.Empty;
        string sysType = string.Empty;
        string clientType = string.Empty;
        string serviceCode = string.Empty;

        string bundleVersion = Main.GetInstance().BundleVersion;
        string channelIos = PlatformManager.GetADChannelID();
        string spreadId = Main.GetSpreadID();
        string currentServerId = GetEffectServerId();
        string platformType = PlatformManager.platformType.ToString();

        deviceID = SystemInfo.deviceUniqueIdentifier;
        // Device id, install id and imei start as the Unity device identifier; imei is then
        // replaced by the Android lookup below.
        installUUID = SystemInfo.deviceUniqueIdentifier;
        imei = SystemInfo.deviceUniqueIdentifier;
        location = MUtils.GetTimeZone(true);
        serviceCode = PlatformManager.GetServiceCode();
        sysName = "android";
        macAddress = AndroidIntraction.getMacAddress();
        imei = AndroidIntraction.getIMEI();

        clientType = PlatformName.GetPlatformName().Replace(" ", string.Empty);
        sysType = SystemInfo.operatingSystem.Replace(" ", string.Empty);

        if (type == EURLTYPE.E_URL_AWAKEGAME)
        {
            // Spaces are stripped from the signed text and again from the formatted URL, so the
            // URL's values match what was signed.
            Md5 = MUtils.Get16Md5Str(("4" + DownloadManager.AppId + platformType + channelIos + currentServerId + sysName + deviceID + installUUID + imei + macAddress + clientType + sysType + bundleVersion).Replace(" ", string.Empty) + "SIGN_KEY_PLACEHOLDER").ToUpper();
            fullUrl = string.Format(DownloadManager.loginServerInfo + Config.ActiveGameMarkPointUrl, "4", DownloadManager.AppId, platformType, channelIos, currentServerId, sysName, deviceID, installUUID, imei, macAddress, clientType, sysType, bundleVersion, Md5);
            fullUrl = fullUrl.Replace(" ", string.Empty);
        }
        else if (type == EURLTYPE.E_URL_GAMESERVER)
        {
            string loginKey = PlatformManager.GetServerID();

            GameServerVO curServerInfo = GetEffectServerInfo();
            if (curServerInfo != null)
            {
                fullUrl = string.Format(Config.LoginGameServerUrl, curServerInfo.url, curServerInfo.port, userID, userCode, loginKey, DownloadManager.AppId, platformType, channelIos, sysName, deviceID, installUUID, imei, macAddress, clientType, sysType, bundleVersion, currentServerId, spreadId, location, serviceCode);
                fullUrl = fullUrl.Replace(" ", string.Empty);

            }
        }

        return fullUrl;
    }

    #endregion 

    public void CloseLogPanel()
    {
        UIPanelManagerGlobal.instance.ClosePanel("Global/UILogPanel");
    }


    /// <summary>
    /// Finds a played-server entry by server id, or null; entries always carry serverVOInfo because
    /// LoginLoginServerOK adds only matched servers.
    /// </summary>
    public GameServerEverLogedVO GetEverLogined(int servId)
    {
        for (int i = 0; i < everLoginedServerList.Count; i++)
        {
            if (everLoginedServerList[i].serverVOInfo.serverID == servId)
            {
                return everLoginedServerList[i];
            }
        }
        return null;
    }
}

/// <summary>
/// One server the account has played on, parsed from a login-center reply; name, level and headIcon
/// keep their defaults when the reply leaves those fields out or empty.
/// </summary>
public class GameServerEverLogedVO
{
    public GameServerVO serverVOInfo;
    public string name;
    public int level;
    public int headIcon;

    public List<HeroBaseData> heros;
    public DiffInfoData DiffLevels;
}
