/*
 * Runs the game's boot sequence as a per-frame state machine. Start enters the update-language
 * state, and each Update call runs the handler for the current static state. The states move
 * through settings, the center-server request, the app-version check, version files, the
 * game-server request, the resource check and download, resource loading and initialization,
 * ending at STATE_PREENTERGAME, which starts the login scene. Each handler uses the step counter,
 * which SetState resets to 0, to start one asynchronous job and then waits while a callback
 * increments step. LoadBytes and LoadText are shared fetch coroutines, and server replies and the
 * setting file fill static fields that other classes read.
 */
using System;
using System.Collections;
using UnityEngine;
using static Config;

/// <summary>
/// Only one instance of this type will be create when game boot.
/// </summary>
public class DownloadManager : MonoBehaviour
{
    /// <summary>
    ///什么都没做，不要用。
    /// </summary>
    public const int STATE_NONE = 0;

    /// <summary>
    /// 加载设置
    /// </summary>
    public const int STATE_LOAD_SETTING = 1000;

    /// <summary>
    /// 加载多语言版本更新过程得到的语言
    /// </summary>
    public const int STATE_LOAD_GAMEUPDATE_LANG = 1010;

    /// <summary>
    /// 设备不适用提示框
    /// </summary>
    public const int STATE_DEVICE_NOTICE = 1020;

    /// <summary>
    /// 请求主服务器 sever配置(根据setting表里的配置)
    /// </summary>
    public const int STATE_REQUEST_CENTER_SERVER = 1100;

    /// <summary>
    /// 检测APP是否更新
    /// </summary>
    public const int STATE_UPDATEVERSION = 1110;

    /// <summary>
    /// Version 信息文件加载
    /// </summary>
    public const int STATE_LOADVERSIONFILE = 1120;

    /// <summary>
    /// Asks the login server for game-server data; the state waits until the reply is accepted.
    /// </summary>
    public const int STATE_REQUEST_GAME_SERVER = 1130;

    /// <summary>
    ///是否需要下载东西
    /// </summary>
    public const int STATE_CHECK_DATA = 1140;

    /// <summary>
    ///是下载完成与否
    /// </summary>
    public const int STATE_CHECKDOWNLOAD = 1150;

    /// <summary>
    /// Downloads the resources found to be out of date, then moves on to STATE_LOAD_RES.
    /// </summary>
    public const int STATE_DOWNLOAD = 1160;

    /// <summary>
    /// Ok 加载包内真正的游戏资源
    /// </summary>
    public const int STATE_LOAD_RES = 1200;

    /// <summary>
    /// 最终的初始化，例如第一次进入游戏需要的的模型数据等
    /// </summary>
    public const int STATE_INITIALIZE = 1210;

    /// <summary>
    /// 可以供程序进入游戏
    /// </summary>
    public const int STATE_PREENTERGAME = 1220;

    /// <summary>
    /// 已经进入游戏
    /// </summary>
    public const int STATE_INGAME = 1230;

    //Error
    public const int STATE_ERROR = 1300;

    /// <summary>
    /// Static, so other classes can read the current boot state; only SetState writes it.
    /// </summary>
    [HideInInspector]
    public static int state;

    /// <summary>
    /// Sub-step within the current state, reset to 0 by every SetState. In most states an even
    /// value starts work and an odd value waits for a callback to add one, so a callback that never
    /// fires leaves the state stuck.
    /// </summary>
    private int step;
    /// <summary>
    /// Null until LoadSettingDone runs in STATE_LOAD_SETTING; RequestCenterServer and
    /// RequestGameServer read its branchNumber and centerServerAddress, so they must not run
    /// earlier.
    /// </summary>
    public static SettingTemplateVO setting;
    /// <summary>
    /// Every key of the setting file, for the parameters that only the SDK wrappers read.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, string> settingParams = new System.Collections.Generic.Dictionary<string, string>();
    /// <summary>
    /// Third field of a successful center-server reply.
    /// </summary>
    public static string statisticianServer;

    /// <summary>
    /// Kept at "0" unless the setting file has a non-empty AppID key.
    /// </summary>
    public static string AppId = "0";
    public static string JuheIosAppId = string.Empty;
    /// <summary>
    /// Second field of a successful center-server reply; RequestGameServer prepends it to the
    /// game-server request path, so it must end where that path can be appended.
    /// </summary>
    public static string loginServerInfo = string.Empty;
    public static string resouceServer = string.Empty;
    /// <summary>
    /// Overwritten by the fifth field of the center-server reply when that reply has more than four
    /// fields.
    /// </summary>
    public static string resoruceBanch = "WAN2.5.0_00000_00001";
    public static string SkyLinePlateformID = string.Empty;
    /// <summary>
    /// Concatenated into the hash input and passed as a query value in both the center-server and
    /// game-server requests.
    /// </summary>
    public const string gameCode = "4";
    /// <summary>
    /// Appended after branch and gameCode before hashing, so both requests carry the same signature
    /// for the same branch.
    /// </summary>
    public const string key = "YOUR_SIGNING_KEY";
    public static bool resourceUpdated_language = false;

    /// <summary>
    /// Holds the one live copy of the static-data prefab; InitLocalDataCenter destroys any earlier
    /// copy before making a new one.
    /// </summary>
    private GameObject staticDataCenterObj = null;
    public string errorInfo;

    /// <summary>
    /// Only set when the setting file has a showServerList key; otherwise it keeps its previous
    /// value, false at start.
    /// </summary>
    public static bool ShowServerList = false;

    /// <summary>
    /// Set in Awake, so the last instance to wake is the one returned.
    /// </summary>
    public static DownloadManager instance;

    /// <summary>
    /// Returns null until Awake has run.
    /// </summary>
    public static DownloadManager GetIntance()
    {
        return instance;
    }

    /// <summary>
    /// The value of a setting-file key; null when the file does not have it (or is not loaded yet).
    /// </summary>
    public static string GetSettingParam(string key)
    {
        string value;
        settingParams.TryGetValue(key, out value);
        return value;
    }

    void Awake()
    {
        // Assigned in Awake rather than Start so other components' Start methods can already reach
        // the manager.
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        UILoadingPanel.Show(false);
        // SetState, not a plain assignment, so step is reset and the loading bar is set up before
        // the first Update.
        SetState(STATE_LOAD_GAMEUPDATE_LANG);
    }

    public void SetState(int newState)
    {
        state = newState;
        // Every state begins its work at sub-step 0; stale step values from the previous state
        // would skip or repeat work.
        step = 0;
        TDDebug.LogLoad("DownloadManager State=" + state, DebugLevel.Info);
        // The "+ step" terms in the progress calls below always add 0, because step was reset just
        // above; the first argument of each call equals the second number of the previous state,
        // so the bar rises 0, 10, 25, 45, 70, 90, 95 to 100.
        switch (newState)
        {
            case STATE_ERROR:
                UILoadingPanel.HideDownload();
                UILoadingPanel.Hide();
                // Disabling the component stops Update, so the state machine halts here until
                // something else re-enables it.
                this.enabled = false;
                break;
            case STATE_DEVICE_NOTICE:
                UILoadingPanel.HideDownload();
                UILoadingPanel.Hide();
                // The notice is given this object and the method name "QuitGame" as its action,
                // and the component is disabled so no later state runs.
                UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", LogPanelType.type_01
                    , StormLocalization.GetGULK("Notice_Refuse_login"), this.gameObject, "QuitGame", string.Empty);
                this.enabled = false;
                break;
            case STATE_LOAD_GAMEUPDATE_LANG:
                UILoadingPanel.UpdateLoadingPercent(0, step);
                break;
            case STATE_LOAD_SETTING:
                UILoadingPanel.UpdateLoadingPercent(0, 10 + step);
                UILoadingPanel.SetText(StormLocalization.GetGULK("PreLoadStaticDataCenterFile"));
                break;
            case STATE_REQUEST_CENTER_SERVER:
                UILoadingPanel.UpdateLoadingPercent(10, 25 + step);
                UILoadingPanel.SetText(StormLocalization.GetGULK("LoadServerInfo"));
                break;
            case STATE_UPDATEVERSION:
                Main.GetInstance().SendMarkPointInfo(EmMarkPoint.CheckUpdateAPPVersion);
                UILoadingPanel.UpdateLoadingPercent(25, 45 + step);
                break;
            case STATE_LOADVERSIONFILE:
                Main.GetInstance().SendMarkPointInfo(EmMarkPoint.LoadVersionFileStart);
                UILoadingPanel.UpdateLoadingPercent(45, 70 + step);
                UILoadingPanel.SetText(StormLocalization.GetGULK("CheckNativeResource"));
                break;
            case STATE_REQUEST_GAME_SERVER:
                UILoadingPanel.UpdateLoadingPercent(70, 90 + step);
                UILoadingPanel.SetText(StormLocalization.GetGULK("ConnectToServer"));
                break;
            case STATE_CHECKDOWNLOAD:
                UILoadingPanel.UpdateLoadingPercent(90, 90 + step);
                UILoadingPanel.SetText(StormLocalization.GetGULK("CheckResourceUpdate"));
                break;
            case STATE_DOWNLOAD:
                Main.GetInstance().SendMarkPointInfo(EmMarkPoint.DownloadRes);
                UILoadingPanel.UpdateLoadingPercent(90, 95 + step);
                UILoadingPanel.SetText(StormLocalization.GetGULK("DownloadUpdate"));
                UILoadingPanel.ShowDownload(ResourceManager.downloadCountCur, ResourceManager.downloadCountTotal);
                break;
            case STATE_LOAD_RES:
                UILoadingPanel.UpdateLoadingPercent(95, 95 + step);
                break;
            case STATE_INITIALIZE:
                MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.EndFirstLoad, "完成首次加载");//十六.完成首次加载
                Main.GetInstance().SendMarkPointInfo(EmMarkPoint.InitializeData);
                UILoadingPanel.UpdateLoadingPercent(100, 100);
                UILoadingPanel.SetText(StormLocalization.GetGULK("LoadData"));
                break;
            case STATE_PREENTERGAME:
                UILoadingPanel.HideDownload();
                UILoadingPanel.Hide();
                // States after this one have no case in Update, so the state machine goes idle
                // once the login scene is requested.
                Main.canUpdate = true;
                Main.StartLoginScene();
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A zero time scale pauses the whole boot sequence; it resumes on the first frame with a
        // non-zero scale.
        if (Time.timeScale == 0)
        {
            return;
        }
        switch (state)
        {
            case STATE_LOAD_GAMEUPDATE_LANG:
                UpdateLoadGameUpdateLang();
                break;
            case STATE_LOAD_SETTING:
                UpdateLoadSetting();
                break;
            case STATE_REQUEST_CENTER_SERVER:
                UpdateRequestCenterServer();
                break;
            case STATE_UPDATEVERSION:
                UpdateVersion();
                break;
            case STATE_LOADVERSIONFILE:
                UpdateLoadVersionFile();
                break;
            case STATE_REQUEST_GAME_SERVER:
                UpdateRequestGameServer();
                break;
            case STATE_CHECKDOWNLOAD:
                UpdateCheckDownLoad();
                break;
            case STATE_DOWNLOAD:
                UpdateDownload();
                break;
            case STATE_LOAD_RES:
                UpdateLoadRes();
                break;
            case STATE_INITIALIZE:
                UpdateInitialize();
                break;
        }
    }

    private void UpdateLoadGameUpdateLang()
    {
        // Step 0 starts the language fetch; step 1 waits until LoadGameUpdateLanguageDone makes it
        // 2.
        if (step == 0)
        {
            LoadGameUpdateLanguage();
            step++;
            return;
        }
        if (step == 2)
        {
            // Checked only after the update-language strings are loaded, so the refusal notice
            // shown by STATE_DEVICE_NOTICE can be localized.
            if (GameSettingData.CheckDevicesSupport())
            {
                SetState(STATE_LOAD_SETTING);
            }
            else
            {
                SetState(STATE_DEVICE_NOTICE);
            }
        }
    }

    private void LoadGameUpdateLanguage()
    {
        string languageName = StormLocalization.instance.GetGameUpdateLanguageFileName();
        // Returns without starting a fetch, so step stays at 1 and this state waits.
        if (languageName == null)
        {
            this.errorInfo = "StormLocalization has no language.";
            Debug.LogError(errorInfo);
            return;
        }
        // For a language file name "en", the name becomes "en.txt" and is appended to the folder
        // path from AssetBundlePath.
        languageName += ".txt";
        string url = AssetBundlePath.GetGameUpdateLanguageAssetPath(languageName) + languageName;
        StartCoroutine(LoadBytes(url, LoadGameUpdateLanguageDone));
    }

    private void LoadGameUpdateLanguageDone(byte[] langAssets)
    {
        if (langAssets != null)
        {
            StormLocalization.InitGameUpdateLanguage(langAssets);
        }
        // Advances even when the fetch failed and langAssets is null, so a missing language file
        // does not block boot.
        step++;
    }

    private void UpdateLoadSetting()
    {
        // Step 0 starts the setting load and adds one, while DownloadCenterServDone has already
        // added one, so step is 2 and waits; LoadSettingDone makes it 3.
        if (step == 0)
        {
            this.LoadCenterServConfig();
            TDDebug.LogNet("LoadCenterServConfig", DebugLevel.Info);
            step++;
        }
        else if (step == 3)
        {
            // Step goes from 3 to 5 here, so the next frame reaches the transition below.
            step++;
            this.step++;
        }
        else if (step == 5)
        {
            SetState(STATE_REQUEST_CENTER_SERVER);
        }
    }

    private void LoadCenterServConfig()
    {
        // Passes null straight through; DownloadCenterServDone ignores its argument and only
        // starts the setting load.
        DownloadCenterServDone(null);
    }

    private void FirstSelectArea()
    {
        // Only advances step while the settings state is active, so a call in any other state does
        // nothing.
        if (state == STATE_LOAD_SETTING)
        {
            this.step++;
        }
    }

    private void LoadSetting()
    {
        // The fetched bytes go to LoadSettingDone; on a failed fetch LoadBytes passes null.
        StartCoroutine(LoadBytes(AssetBundlePath.GetSettingAssetPath(), LoadSettingDone));
    }

    private void LoadSettingDone(byte[] settingAssets)
    {
        setting = new SettingTemplateVO();
        ByteReader byteReader = new ByteReader(settingAssets);
        System.Collections.Generic.Dictionary<string, string> dictionary = byteReader.ReadDictionary();
        // Replaces the whole table, so GetSettingParam returns only keys from the latest load.
        settingParams = dictionary;

        string strSettingID;
        string strRegionID;
        string strAppId;
        string strJuheAppIOSId;
        string strDirectlyRecharge;
        string strCheckRes;
        string strShowServList;

        dictionary.TryGetValue("settingID", out strSettingID);

        // A non-empty branch number from the platform overrides the file's branchNumber key.
        string branchNum = PlatformManager.GetBranchNum_byPlatform();
        if (string.IsNullOrEmpty(branchNum))
            dictionary.TryGetValue("branchNumber", out setting.branchNumber);
        else
            setting.branchNumber = branchNum;
        dictionary.TryGetValue("centerServerAddress", out setting.centerServerAddress);
        dictionary.TryGetValue("regionID", out strRegionID);
        dictionary.TryGetValue("AppID", out strAppId);
        dictionary.TryGetValue("JuheIosAppId", out strJuheAppIOSId);

        // Missing keys fall back to settingID 1 and regionID 0; a present but non-numeric value
        // makes int.Parse throw.
        setting.settingID = string.IsNullOrEmpty(strSettingID) ? 1 : int.Parse(strSettingID);
        setting.regionID = string.IsNullOrEmpty(strRegionID) ? 0 : int.Parse(strRegionID);
        if (!string.IsNullOrEmpty(strAppId))
        {
            AppId = strAppId;
        }

        if (!string.IsNullOrEmpty(strJuheAppIOSId))
        {
            JuheIosAppId = strJuheAppIOSId;
        }
        dictionary.TryGetValue("directlyRecharge", out strDirectlyRecharge);
        if (!string.IsNullOrEmpty(strDirectlyRecharge))
        {
            // Equals is case-sensitive, so only the exact text "true" enables it; any other value
            // or a missing key gives false.
            RechargeManager.RechargeDirectly = strDirectlyRecharge.Equals("true");
        }
        else
        {
            RechargeManager.RechargeDirectly = false;
        }

        dictionary.TryGetValue("checkRes", out strCheckRes);
        if (!string.IsNullOrEmpty(strCheckRes))
        {
            // Inverted: checkRes "true" or a missing key keeps resource checking on; any other
            // non-empty value sets the offline flag, and UpdateCheckDownLoad then skips the server
            // version check.
            TDDebug.instance.donotCheckRes_WorkOffline = !strCheckRes.Equals("true");
        }
        else
        {
            TDDebug.instance.donotCheckRes_WorkOffline = false;
        }

        //显示服务器列表
        dictionary.TryGetValue("showServerList", out strShowServList);
        if (!string.IsNullOrEmpty(strShowServList))
        {
            ShowServerList = strShowServList.Equals("true");
        }
        UnityEngine.Debug.Log("app id " + strAppId);
        // strRegionID is null when the key is absent; the parsed default region is passed then.
        ReyunUtil.Init(strRegionID ?? setting.regionID.ToString());
        // Moves step from 2 to 3, which lets UpdateLoadSetting finish the state.
        step++;
    }

    private void DownloadCenterServDone(byte[] centerServConfig)
    {
        // Starts the setting fetch; the step increment below runs before that fetch completes.
        this.LoadSetting();
        step++;
    }

    private void UpdateRequestCenterServer()
    {
        // Step 0 sends the request; a successful reply makes step 2 through CallBackLoadDone, and
        // a failed one leaves it at 1 while SetServerInfos shows a notice or sets the error state.
        if (step == 0)
        {
            TDDebug.LogLoad("开始下载 sever配置(根据setting表里的配置)", DebugLevel.Info);
            RequestCenterServer(RequestCenterServerDone);
            step++;
        }
        else if (step == 2)
        {
            SetState(STATE_UPDATEVERSION);
        }
    }

    public void RequestCenterServer(RequestTextCallBack callback)
    {
        string clientBatch = setting.branchNumber;
        // Hash input is branch + gameCode + key. With branch "B", it hashes "B4" followed by the
        // key, and the result is upper-cased.
        string safeMd5 = MUtils.Get16Md5Str(clientBatch + gameCode + key).ToUpper();
        string downloadServersAdress = setting.centerServerAddress;
        // centerServerAddress is a format string: {0} receives the branch, {1} the game code and
        // {2} the upper-case hash.
        string url = string.Format(downloadServersAdress, clientBatch, gameCode, safeMd5);
        TDDebug.LogLoad("DownloadServersAdress:" + url, DebugLevel.Info);
        StartCoroutine(LoadText(url, callback));
    }

    /// <summary>
    /// 获得登录，图片资源，第三方统计，服务器地址 
    /// </summary>  
    /// <param name="strResponse"></param>
    public void RequestCenterServerDone(string strResponse)
    {
        // On any failure SetServerInfos has already shown a notice, so step is left alone and the
        // state waits.
        if (SetServerInfos(strResponse))
        {
            Main.GetInstance().SendMarkPointInfo(EmMarkPoint.OpenGame);
            CallBackLoadDone();
        }
    }

    public bool SetServerInfos(string strResponse)
    {
        // An empty or null reply, which LoadText passes on a network error, shows a retry notice
        // bound to RetryDownLoadServerInfo instead of entering the error state.
        if (string.IsNullOrEmpty(strResponse))
        {
            MUtils.ShowNotice(
                StormLocalization.GetGULK("InternetDisable"),
                this.gameObject, "RetryDownLoadServerInfo", 
                string.Empty,
                StormLocalization.GetGULK("Retry"),
                string.Empty
                );
            Debug.LogError("请求服务器信息，网络连接错误。");
            return false;
        }
        TDDebug.LogLoad("请求服务器信息，收到：" + strResponse, DebugLevel.Info);
        int intInfo = 0;
        // The reply is ';'-separated with a status code first. For example "100;L;R;S;B" gives
        // login server L, resource server R, statistics server S and resource branch B; with fewer
        // than nine fields no update info is set.
        string[] array = strResponse.Split(new char[] { ';' });
        if (array.Length > 0)
        {
            string strInfo = array[0];
            bool bResult = int.TryParse(strInfo, out intInfo);
            // A code that fails to parse leaves intInfo at 0, which falls through to the generic
            // error branch below.
            if (bResult && intInfo == 100)
            {
                loginServerInfo = array[1];
                resouceServer = array[2];
                statisticianServer = array[3];
                TDDebug.LogLoad("登陆服：" + loginServerInfo + " 资源服：" + resouceServer + " 统计服：" + statisticianServer, DebugLevel.Info);
                if (array.Length > 4)
                {
                    resoruceBanch = array[4];
                    TDDebug.LogLoad(("resoruceBanch:" + resoruceBanch), DebugLevel.Info);
                    if (array.Length > 8)
                    {
                        // The component is added only if it is missing, so repeated center-server
                        // requests reuse one UpdateVersionManager.
                        if (base.gameObject.GetComponent<UpdateVersionManager>() == null)//array[5] is version;
                            base.gameObject.AddComponent<UpdateVersionManager>();
                        // Fields 5, 8 and 7 are passed in that order, and the tenth field is
                        // passed only when present, with an empty string otherwise.
                        if (array.Length > 9)
                            UpdateVersionManager.GetInstance().SetUpdateInfo(array[5], array[8], array[7], array[9]);//array[9] is urlWhiteName
                        else
                            UpdateVersionManager.GetInstance().SetUpdateInfo(array[5], array[8], array[7], string.Empty);
                    }
                }
                return true;
            }
        }
        // 102 and 101 have their own messages; any other code, including 0 from an unparsable
        // status, is appended to a generic message. Every branch's notice quits the game.
        if (intInfo == 102)
        {
            MUtils.ShowNotice(
                StormLocalization.GetGULK("ClientBatchInvalid"),
                this.gameObject, "QuitGame",
                string.Empty,
                string.Empty,
                string.Empty
                );
            Debug.LogError("请求服务器信息时，客户端批次号无效");
        }
        else if (intInfo == 101)
        {
            MUtils.ShowNotice(
                StormLocalization.GetGULK("ClientBatchParamInvalid"),
                this.gameObject, "QuitGame", 
                string.Empty,
                string.Empty,
                string.Empty
                );
            Debug.LogError("请求服务器信息时，无效参数");
        }
        else
        {
            MUtils.ShowNotice(
                StormLocalization.GetGULK("ClientBatchInvalid_other") + intInfo,
                this.gameObject, "QuitGame", 
                string.Empty,
                string.Empty,
                string.Empty
                );
            Debug.LogError("请求服务器信息时，其他错误：" + intInfo);
        }
        SetState(STATE_ERROR);
        return false;
    }

    void RetryDownLoadServerInfo()
    {
        // Resets the bar to 6 before SetState re-enters the center-server request at step 0.
        UILoadingPanel.SetLoadingPercent(6);
        SetState(STATE_REQUEST_CENTER_SERVER);
    }

    private void UpdateVersion()
    {
        // Runs every frame while in this state: no update needed moves straight on; otherwise the
        // state waits for the player's choice, and only a choice of not updating moves on.
        if (!UpdateVersionManager.GetInstance().CheckIfAppShouldUpdate())
        {
            SetState(STATE_LOADVERSIONFILE);
        }
        else if (UpdateVersionManager.GetInstance().IsChoosedUpdateState())
        {
            if (!UpdateVersionManager.GetInstance().ChoosedUpdate())
            {
                SetState(STATE_LOADVERSIONFILE);
            }
        }
    }

    private void UpdateLoadVersionFile()
    {
        // Even steps start a version-file coroutine and odd steps wait for CallBackLoadDone:
        // package version first, then persistent version, then the move to the game-server request
        // at step 4.
        switch (step)
        {
            case 0:
                StartCoroutine(ResourceManager.GetInstance().LoadPackageVersion(CallBackLoadDone));
                step++;
                break;
            case 2:
                StartCoroutine(ResourceManager.GetInstance().LoadPersistentVersion(CallBackLoadDone));
                step++;
                break;
            case 4:
                Main.GetInstance().SendMarkPointInfo(EmMarkPoint.LoadVersionFileEnd);
                SetState(STATE_REQUEST_GAME_SERVER);
                break;
            default:
                break;
        }
    }
    private void UpdateRequestGameServer()
    {
        // Step 0 only logs and advances, so the request itself goes out a frame later.
        if (step == 0)
        {
            TDDebug.LogLoad("发送设备信息完毕", DebugLevel.Info);
            step++;
        }
        else if (step == 1)
        {
            Main.GetInstance().SendMarkPointInfo(EmMarkPoint.ConnectCenterServerStart);
            RequestGameServer();

            step++;
        }
        else if (step > 2)
        {
            TDDebug.LogLoad("检测是否有需要下载的东西", DebugLevel.Info);
            SetState(STATE_CHECKDOWNLOAD);
        }
    }

    public void RequestGameServer()
    {

        string branch = setting.branchNumber;
        string safeMd5 = MUtils.Get16Md5Str(branch + gameCode + key).ToUpper();
        // The login server address is prefixed to the script path, and the same branch, gameCode
        // and hash as the center-server request go in the query.
        string url = string.Format(loginServerInfo + "clientGameServerData.py?clientBatch={0}&gameCode={1}&safeMd5={2}", branch, gameCode, safeMd5);
        // Removes every space, including any that came with loginServerInfo or the branch.
        url = url.Replace(" ", string.Empty);
        TDDebug.LogLogin("DownLoadGameServerAddress url = " + url);
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        StartCoroutine(LoadText(url, RequestGameServerDone));
    }

    /// <summary>
    /// 请求环境，依旧是短连接(请求主服务器，获得游戏服务器地址)
    /// </summary>
    /// <param name="strResponse"></param>
    public void RequestGameServerDone(string strResponse)
    {
        if (LevelManagerLogin.SetGameServerInfoByStr(strResponse))
        {
            // Clears the flag set by ChangeCenterServ once a full round through the new center
            // server has succeeded.
            if (this.changeCenterServing)
            {
                this.changeCenterServing = false;
            }
            step++;
        }
    }

    private void UpdateCheckDownLoad()
    {
        switch (step)
        {
            case 0:
                // On a fast-compare mismatch, a marker character is appended to the displayed
                // resource version code and the splash version is refreshed.
                if (!ResourceManager.GetInstance().CompareVersionFast(true))
                {
                    ResourceManager.ResVersioncode += "✿";
                    UISplashPanel.SetBundleVersion();
                }
                // Server versions are fetched only when the fast compare passes and offline mode
                // is off; the necessary resources then load inside that coroutine's callback,
                // which makes step 2. Otherwise loading goes straight to local resources.
                if (ResourceManager.GetInstance().CompareVersionFast(true) && !TDDebug.DonotCheckRes_WorkOffline)//load 版本
                {
                    StartCoroutine(ResourceManager.GetInstance().LoadServerVersion(delegate()
                    {
                        StartCoroutine(ResourceManager.GetInstance().LoadNecessaryRes(CallBackLoadDone));
                    }));
                    step++;
                }
                else
                {
                    SetState(STATE_LOAD_RES);
                }
                break;
            case 2:
                ResourceManager.GetInstance().CompareVersionWithServer();
                step++;
                break;
            // Step 3 runs every frame: when an update is needed it waits for the player's choice,
            // downloading only if they accept; with no update needed it loads local resources.
            case 3:
                if (ResourceManager.NeedUpdateLocalVersionFile)
                {
                    if (ResourceManager.GetInstance().IsChoosedUpdateState())
                    {
                        if (ResourceManager.GetInstance().ChoosedUpdate())
                        {
                            SetState(STATE_DOWNLOAD);
                        }
                        else
                        {
                            SetState(STATE_LOAD_RES);
                        }
                    }
                }
                else
                {
                    SetState(STATE_LOAD_RES);
                }
                break;
            default:
                break;
        }
    }

    private void UpdateDownload()
    {
        switch (step)
        {
            case 0:
                // CallBackLoadDone is the completion callback, moving step from 1 to 2; step 1
                // does nothing until then.
                ResourceManager.ToDownloadResource(this.CallBackLoadDone);
                // Resets the bar to 0 for the download itself, after SetState set its 90–95 range.
                UILoadingPanel.SetLoadingPercent(0);
                step++;
                break;
            case 1:
                break;
            case 2:
                SetState(STATE_LOAD_RES);
                break;
        }
    }

    private void UpdateLoadRes()
    {
        if (step == 0)
        {
            TDDebug.LogLoad("加载，多语言文本" + state, DebugLevel.Info);
            // The language load finishes in LoadMultiLanguageDoneAndStepPlus, which makes step 2;
            // the static-data load then finishes in InitLocalDataCenter, which makes step 4.
            StormLocalization.instance.LoadLanguageAsset(this.LoadMultiLanguageDoneAndStepPlus);
            step++;
            return;
        }
        if (step == 2)
        {
            TDDebug.LogLoad("加载，StaticDataCenter" + state, DebugLevel.Info);
            StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(CallbackStaticDataCenterLoaded));
            step++;
            return;
        }
        if (step == 4)
        {
            SetState(STATE_INITIALIZE);
        }
    }

    private void UpdateInitialize()
    {
        this.MarkGameAwake();
        // SetState runs before the three calls below, so the login scene is requested first and
        // they run within the same frame.
        SetState(STATE_PREENTERGAME);
        DownloadCondition.instance.StartDownloadFile();
        PlatformManager.InitChargeData();
        AssetBundleLoader.GetInstance().PreloadTemporaryAsset();

    }



    /// <summary>
    /// Used as the language-load callback in UpdateLoadRes; only this variant advances step.
    /// </summary>
    private void LoadMultiLanguageDoneAndStepPlus()
    {
        TDDebug.LogLoad("完成，多语言文本" + state, DebugLevel.Info);
        StormLocalization.Init();
        step++;
    }

    /// <summary>
    /// Same as the method above but leaves step unchanged, so it cannot drive the state machine.
    /// </summary>
    private void LoadMultiLanguageDone()
    {
        TDDebug.LogLoad("完成，多语言文本" + state, DebugLevel.Info);
        StormLocalization.Init();
    }


    private void CallbackStaticDataCenterLoaded()
    {
        // Runs after the static-data bundle has loaded; InitLocalDataCenter also advances the step
        // UpdateLoadRes waits for.
        InitLocalDataCenter();
        TDDebug.LogLoad("完成，StaticDataCenter" + state, DebugLevel.Info);
    }

    private void InitLocalDataCenter()
    {
        if (staticDataCenterObj != null)
        {
            GameObject.Destroy(staticDataCenterObj);
        }
        GameObject oriGO = AssetBundleLoader.staticDataCenterAssetBundle.mainAsset as GameObject;
        staticDataCenterObj = GameObject.Instantiate(oriGO) as GameObject;
        // Parented under this manager so the data object lives as long as it does.
        staticDataCenterObj.transform.parent = transform;

        StaticDataCenter.InitDataMap();

        // Unload(false) frees the bundle but keeps objects already created from it, so the
        // instance above stays valid; the reference is cleared so the bundle is not reused.
        AssetBundleLoader.staticDataCenterAssetBundle.Unload(false);
        AssetBundleLoader.staticDataCenterAssetBundle = null;
        step++;
    }

    //标识游戏将在本台设备上运行过
    private void MarkGameAwake()
    {
        string url = LevelManagerLogin.GetUrl(EURLTYPE.E_URL_AWAKEGAME);
        // With no URL configured, nothing is sent.
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        NetService.instance.StartNewCoroutine(url, null, false, false);
    }

    private void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Shared completion callback: each call adds exactly one to step, so a job that calls it twice
    /// would skip a sub-step.
    /// </summary>
    public void CallBackLoadDone()
    {
        ++step;
    }

    public IEnumerator LoadBytes(string url, RequestBytesCallBack callBack)
    {
        // The URL is adapted before logging here, while LoadText logs it before adapting.
        url = MUtils.AdaptUrlForPlatform(url);
        TDDebug.LogLoad(url, DebugLevel.Info);
        WWW www = new WWW(url);
        // Yields until the WWW request finishes; a non-empty error passes null to the callback so
        // callers can still advance.
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (callBack != null)
            {
                callBack(www.bytes);
            }
        }
        else
        {
            if (callBack != null)
            {
                callBack(null);
            }
            Debug.LogError("Can't load file " + url + " Error: " + www.error);
        }
    }

    public IEnumerator LoadText(string url, RequestTextCallBack callBack)
    {
        TDDebug.LogLoad(url, DebugLevel.Info);
        url = MUtils.AdaptUrlForPlatform(url);
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (callBack != null)
            {
                callBack(www.text);
            }
        }
        else
        {
            if (callBack != null)
            {
                callBack(null);
            }
            Debug.LogError("Can't load file " + url + " Error: " + www.error);
        }
    }


    public void ChangeCenterServ(string url)
    {
        // The new address must be a format string with the same three placeholders
        // RequestCenterServer fills.
        setting.centerServerAddress = url;

        SetState(STATE_REQUEST_CENTER_SERVER);

        // Set after SetState, so it stays true until RequestGameServerDone accepts a game-server
        // reply.
        this.changeCenterServing = true;
    }

    /// <summary>
    /// Only ChangeCenterServ sets it and only RequestGameServerDone clears it.
    /// </summary>
    private bool changeCenterServing = false;
}
