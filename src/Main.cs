/*
 * Acts as the single persistent game object that drives the client's game-state machine. It also
 * reports errors and statistics over HTTP and controls time scale, frame rate and screen
 * orientation. The Start… methods each guard against a load already in progress, then record the
 * new state through ChangeGameState. From there they either start a LoadingManager load or, when
 * the city is already showing, open a pending panel straight away. CreateLevelManager and
 * DestroyLevelManager map the current and previous states onto level-manager components on
 * levelManagerGo. All of this runs through static fields read by the IsIn… queries. ReturnTOLogin
 * and the daily 05:00 server-time timer route back to login and wipe the per-user data centers
 * through ClearLastUserData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Main : MonoBehaviour
{
	/// <summary>
	/// Normal target frame rate; ChangeFPS(false) applies it and derives standardDeltaTime from it.
	/// </summary>
	static public int FPS_DEFAULT = 30;
	static public int FPS_PVE = 30;
	/// <summary>
	/// Reduced frame rate applied by ChangeFPS(true) while loading; 1 / 10 gives a
	/// standardDeltaTime of 0.1.
	/// </summary>
	static public int FPS_LOADING = 10;

	public string BundleVersion;

	public const string LOGIP = "127.0.0.1";
	private int sendErrorInfoTimes = 0;
	/// ---------switch scene parameter--------------
	public static BattleType battleType;
	public static BattleXtreme isXtreme;
	public static EBattleGameMode gameMode;
	public static int waveID;
	public static int levelID;

	/// <summary>
	/// Pending panel request, filled by SetChangeScenePanel and consumed once by
	/// OpenChangeScenePanel; the id and params stay stored after consumption, but the two flags
	/// decide whether they are used.
	/// </summary>
	private static string changeSceneOpenPanelID;
	private static object[] changeSceneOpenParams;
	private static bool changeSceneOpenPanel = false;
	private static bool changeSceneOpenPanelHasParam = false;

	/// <summary>
	/// Camera position saved when leaving the city; w starts at 0 and is set to 1 by
	/// ChangeGameState once a position has been recorded, so w tells whether xyz holds a saved
	/// position.
	/// </summary>
	public static Vector4 preMainCityCameraPos = Vector4.zero;

	public static int myIcon;

	public static bool pvpSkipPlay;

	/// <summary>
	/// Written only through ChangeGameState, which copies the old value into prevState first.
	/// </summary>
	public static GameState curState = GameState.GS_NONE;		// 当前的游戏状态;
	public static GameState prevState = GameState.GS_NONE;	// 前一个游戏状态;
    
    /// <summary>
    /// Reference resolution for particles; Awake compares the screen aspect with its 1080/1920
    /// ratio to compute particleScaleAdjust.
    /// </summary>
    public static float particleDesignWidth = 1920;
    public static float particleDesignHeight = 1080;
    public static float particleScaleAdjust = 1;
    public static string announcement;

    /// <summary>
    /// Update returns at once until this is set true elsewhere, so back-key handling and the
    /// per-frame role and timer updates stay idle until then.
    /// </summary>
    public static bool canUpdate = false;		// 是否可以在OnUpdate中执行; 

	/// <summary>
	/// Roughly one frame at 30 fps; replaced by 1 / targetFrameRate whenever ChangeFPS runs.
	/// </summary>
	public static float standardDeltaTime = 0.033f;
	/// <summary>
	/// Time.timeScale is always written as gameTimeScale * slowTimeScale, so speed-up (kept at 1 or
	/// more) and slow motion (kept at 1 or less) combine; speed 2 with slow 0.5 gives 1.
	/// </summary>
	private static float gameTimeScale = 1f;
    private static float slowTimeScale = 1f;

    /// <summary>
    /// Set by the first Awake and cleared in OnDestroy only when it still points at this object.
    /// </summary>
    private static Main _instance;

	/// <summary>
	/// Last reported error text and stack trace, used to suppress an immediately repeated identical
	/// error.
	/// </summary>
	private string  lastErrorCondition = string.Empty;
	private string  lastErrorStackTrace = string.Empty;

	//main is pasued
	public static bool isPause = false;

    public GameObject levelManagerGo;				// 场景管理器容器对象;
    /// <summary>
    /// Manager for the current state, chosen by CreateLevelManager; DestroyLevelManager keeps this
    /// one and removes the other manager components.
    /// </summary>
    public static LevelManagerBase levelManager;		// 场景管理器;

	public GameObject loadingBgCamera;
#region 基本方法
	/// <summary>
	/// enterBack is true when the app goes to the background. The back-to-game notification is
	/// scheduled then and cancelled on return. A loading-step log is sent with code 0 for leaving
	/// and 1 for returning.
	/// </summary>
	void OnApplicationPause(bool enterBack)
	{
        ServerTimer.OnApplicationPause();

        ArGameManager.GetInstance().OnApplicationPause(enterBack);
        if (!enterBack)
        {
        	NotificationManager.GetInstance().CancelNotifyBack();
        }
        else{
            NotificationManager.GetInstance().NotifyBack();
        }

		if (LoadingManager.IsLoading())
		{
			BeginnersGuideLogic.SendMinoLorLogLoading(LoadingManager.loadingStep, enterBack ? 0 : 1);
		}
	}
    
    /// <summary>
    /// Sends the same loading-step log with code 2 when quitting mid-load, then shuts down the SDK
    /// helper.
    /// </summary>
    void OnApplicationQuit()
    {
		if (LoadingManager.IsLoading())
		{
			BeginnersGuideLogic.SendMinoLorLogLoading(LoadingManager.loadingStep, 2);
		}

		ReyunUtil.ExitSDK();
    }

	/// <summary>
	/// Hooked to Application.logMessageReceived in Start. Only Error and Exception entries are
	/// handled. An entry identical to the previous one (same condition and stack trace) is skipped,
	/// so a message repeated every frame is reported once. The same message after a different one
	/// is reported again. Each reported entry is sent over HTTP and written to error_out.txt with
	/// an [Exception] or [Error] tag and a timestamp.
	/// </summary>
	void ProgressExceptionReport(string condition, string stackTrace, LogType type)
	{
		bool condition2 = true;
		if (type == UnityEngine.LogType.Exception || type == UnityEngine.LogType.Error)
		{
			if (condition == lastErrorCondition&&stackTrace == lastErrorStackTrace)
			{
				condition2 = false;
			}
			lastErrorCondition = condition;
			lastErrorStackTrace = stackTrace;
			if (condition2)
			{
				sendErrorInfoTimes ++;
					SendException(type, condition+"\n"+stackTrace);
					if (type == UnityEngine.LogType.Exception)
					{
						TDDebug.WriteFile("[Exception]"+MUtils.GetTimeStringByCSHARP(DateTime.Now)+"\n"+condition+"\n"+stackTrace, "error_out.txt", false);
					}
					else
					{
						TDDebug.WriteFile("[Error]"+MUtils.GetTimeStringByCSHARP(DateTime.Now)+"\n"+condition+"\n"+stackTrace, "error_out.txt", false);
					}
			}
		}
	}
	
	/// <summary>
	/// Builds the exception URL from the Config.ExceptionMarkUrl template. errorInfo is URL-encoded
	/// twice, as are the role and platform names. Role key and name are filled only when a role
	/// with a non-empty name exists; otherwise both slots get empty strings. serverID stays empty
	/// when there is no effective server info.
	/// </summary>
	void SendException(LogType type, string errorInfo)
	{
		string url = String.Empty;
		errorInfo = MUtils.UrlEncode(errorInfo);
		errorInfo = MUtils.UrlEncode(errorInfo);
		string serverID = string.Empty;
		if (LevelManagerLogin.GetEffectServerInfo() != null)
		{
			serverID = LevelManagerLogin.GetEffectServerInfo().serverID.ToString();
		}
		if (
			RoleDataCenter.roleInfoData != null
			&& RoleDataCenter.roleInfoData.roleInfoBean != null
			&& !string.IsNullOrEmpty(RoleDataCenter.roleInfoData.roleInfoBean.name)
			)
		{		
            url = string.Format(Config.ExceptionMarkUrl,
                                DownloadManager.statisticianServer,
                                "4",
                                SystemInfo.deviceUniqueIdentifier,
								RoleDataCenter.roleInfoData.roleInfoBean.roleKey,
								MUtils.UrlEncode(MUtils.UrlEncode(RoleDataCenter.roleInfoData.roleInfoBean.name)),
								errorInfo,
								type.ToString(),
								BundleVersion,
								PlatformManager.platformType,
								MUtils.UrlEncode(MUtils.UrlEncode(PlatformName.GetPlatformName())),
								serverID);
		}
		else
		{
			url = string.Format(Config.ExceptionMarkUrl,
                                DownloadManager.statisticianServer,
								"4",
                                SystemInfo.deviceUniqueIdentifier,
								string.Empty,
								string.Empty,
								errorInfo,
								type.ToString(),
								BundleVersion,
								PlatformManager.platformType,
								MUtils.UrlEncode(MUtils.UrlEncode(PlatformName.GetPlatformName())),
								serverID);
		}
		
		StartCoroutine(SendInfobyHttp(url.ToString()));
	}
	
	/// <summary>
	/// Sends a start-game mark point. The values sent end up as "android", the MAC and IMEI read
	/// through AndroidIntraction, and the device identifier for both udid and idfv. adChannel falls
	/// back to "0" when DownloadManager.setting is null, and serverID to 0 without server info.
	/// </summary>
	public void SendMarkPointInfo(Config.EmMarkPoint markPoint)
	{
		string platformType = "windows";
		string udid = SystemInfo.deviceUniqueIdentifier;
		string idfv = SystemInfo.deviceUniqueIdentifier;
		string idfa = SystemInfo.deviceUniqueIdentifier;
		string mac = string.Empty;
		string deviceName = PlatformName.GetPlatformName();
		string osVersion = SystemInfo.operatingSystem;
		string version = GetInstance().BundleVersion;
		string adChannel = DownloadManager.setting == null ? "0" : PlatformManager.GetADChannelID();
		int platform = PlatformManager.platformType;
		int serverID = LevelManagerLogin.GetEffectServerInfo() == null ? 0 : LevelManagerLogin.GetEffectServerInfo().serverID;
		platformType = "android";
		mac = AndroidIntraction.getMacAddress();
		idfa = AndroidIntraction.getIMEI();
		
		string url = string.Format(DownloadManager.statisticianServer + "/" + Config.StartGameMarkPointUrl,
		                           "4",
		                           DownloadManager.AppId,
		                           platform,
		                           adChannel,
		                           serverID,
		                           platformType,
		                           udid,
		                           idfv,
		                           idfa,
		                           mac,
		                           deviceName,
		                           osVersion,
		                           version,
		                           markPoint);
		// Every space is stripped after formatting, including spaces inside the device name and OS
		// version.
		url = url.Replace(" ", string.Empty);
		StartCoroutine(SendInfobyHttp(url.ToString()));
	}

	/// <summary>
	/// 向后台发送网络消息处理时间
	/// </summary>
	/// <param name="msg"></param>
	public void SendMsgHandlerUrl(MsgWriter msg, long finalTime, long receiveServerTime)
	{
		string url = string.Empty;
		string serverID = string.Empty;
		if (LevelManagerLogin.GetEffectServerInfo() != null)
		{
			serverID = LevelManagerLogin.GetEffectServerInfo().serverID.ToString();
		}

		long roleKey = 0;
		if (
			RoleDataCenter.roleInfoData != null
			&& RoleDataCenter.roleInfoData.roleInfoBean != null
			&& !string.IsNullOrEmpty(RoleDataCenter.roleInfoData.roleInfoBean.name)
			)
		{
			roleKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
		}
		url = string.Format(Config.MsgHandleTimeUrl,
		                    DownloadManager.statisticianServer,
		                    "4",
		                    serverID,
							roleKey,
							BundleVersion,
							msg.serialID,
		                    msg.messageID,
							finalTime - msg.sendTimeOnserverTime,
		                    msg.sendTimeOnserverTime,
		                    receiveServerTime,
		                    SystemDataCenter.minProcessTime,
		                    msg.sendTimes,
			                LevelManagerLogin.uniqueId,
		                    SystemDataCenter.Now());
		StartCoroutine(SendInfobyHttp(url.ToString()));
	}
	
	/// <summary>
	/// Sends a GET and yields until it finishes; the response and any error are never read, so the
	/// request is fire-and-forget for its callers.
	/// </summary>
	public IEnumerator SendInfobyHttp(string url)
	{
		WWW www = new WWW(url);
		yield return www;
	}

	public static void CancelChangeScenePanel()
	{
		changeSceneOpenPanel = false;
	}

	/// <summary>
	/// Clears the param flag so arguments stored by an earlier call are not reused for this panel.
	/// </summary>
	public static void SetChangeScenePanel(string id)
	{
		changeSceneOpenPanel = true;
		changeSceneOpenPanelID = id;
		changeSceneOpenPanelHasParam = false;
	}

	/// <summary>
	/// With StartOrnamentScene's return path, args holds a single bool.
	/// </summary>
	public static void SetChangeScenePanel(string id, params object[] args)
	{
		changeSceneOpenPanel = true;
		changeSceneOpenPanelID = id;
		changeSceneOpenPanelHasParam = true;
		changeSceneOpenParams = args;
	}

	/// <summary>
	/// Opens the pending panel at most once per SetChangeScenePanel call, because the flag is
	/// cleared before opening. Both branches open through UIPanelManagerLocal with the stored
	/// params, or null when none were set.
	/// </summary>
	public static void OpenChangeScenePanel()
	{
		if (changeSceneOpenPanel)
		{
			changeSceneOpenPanel = false;
			if (IsInClub() || IsInClubBattle())
			{
				UIPanelManagerLocal.instance.OpenPanel(changeSceneOpenPanelID, changeSceneOpenPanelHasParam ? changeSceneOpenParams : null);
			}
			else
			{
				UIPanelManagerLocal.instance.OpenPanel(changeSceneOpenPanelID, changeSceneOpenPanelHasParam ? changeSceneOpenParams : null);
			}
		}
	}

	public static Main GetInstance()
	{
		return _instance;
	}

	/// <summary>
	/// Keeps a single instance across scene loads. A later copy destroys its whole game object and
	/// returns before AddOtherScripts, so the helper components are added only once.
	/// </summary>
	void Awake()
	{
		if (_instance != null)
		{
			GameObject.Destroy(this.gameObject);
			return;
		}
		_instance = this;

		DontDestroyOnLoad(this.gameObject);

        AddOtherScripts();

      
        // Screen aspect times design height/width, capped at 1. A 1920x1080 screen gives 1; a
        // 1024x768 screen gives 1.333 * 0.5625 = 0.75; a wider 2340x1080 screen gives about 1.22,
        // clamped to 1.
        float particleScaleAdjust1 = Screen.width * 1f / Screen.height * 1 * (particleDesignHeight/particleDesignWidth);
        particleScaleAdjust = particleScaleAdjust1 < 1 ? particleScaleAdjust1 : 1;
    }

	void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
    }

    void ResetAppBadgeIcon()
    {
    }

    /// <summary>
    /// Attaches helper managers to this persistent object so they share its lifetime.
    /// </summary>
    void AddOtherScripts()
    {
		this.gameObject.AddComponent<RechargeManager>();
        this.gameObject.AddComponent<TimerSchedule>();
		this.gameObject.AddComponent<VideoPlayer>();
		this.gameObject.AddComponent<SetUpInfoManager>();
		this.gameObject.AddComponent<WebViewManager>();
		this.gameObject.AddComponent<HttpsServerCertificateValidation>();	// https验证
		this.gameObject.AddComponent<SafeAreaCtrl>();
    }

	/// <summary>
	/// Loads saved settings, keeps the screen awake, resets time scale and unlocks landscape
	/// rotation. It then subscribes the error reporter, and only after that creates the platform
	/// SDK and enters the splash state.
	/// </summary>
	void Start()
	{
        GameSettingData.PrintSystemInfo();
		GameSettingData.LoadData();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1f;
		Main.LockScreenOrientation(false);

		Application.logMessageReceived += ProgressExceptionReport;

		///平台SDK启动///
		PlatformManager.CreatePlatform();
        ///Splash启动流程///
		StartSplash();
	}

	///横竖屏锁定
	public static void LockScreenOrientation(bool islock)
	{
		Screen.autorotateToPortrait = false;
  		Screen.autorotateToPortraitUpsideDown = false;
  		
  		if (islock)
  		{
  			Screen.autorotateToLandscapeLeft = false;
  			Screen.autorotateToLandscapeRight = false;
		}
		else
		{
  			Screen.autorotateToLandscapeLeft = true;
  			Screen.autorotateToLandscapeRight = true;
		}
  		
	}

	/// <summary>
	/// On Android the Escape key, which is the hardware back button, triggers AndroidEscape.
	/// </summary>
	void Update()
	{
		if (!canUpdate)
		{
			return;
		}

        if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				AndroidEscape();
			}
		}
        
		RoleDataCenter.UpdateLouder();			///<-- 重新计算战斗力 ;
		RoleDataCenter.UpdateStrengthEnergy();
        
        ServerTimer.UpdateServerTimer();        // 更新服务器时间开始执行定时器 ;
	}
	
	/// <summary>
	/// Opens the in-game exit panel only when the platform does not show its own exit dialog. It
	/// also schedules the back notification and a "NotifyBack" task that cancels it after 10 * 60 *
	/// 1000 = 600000 units.
	/// </summary>
	public static void AndroidEscape()
	{
        if (!PlatformManager.ShowExitDialog())
        {
		    UIPanelManagerGlobal.instance.OpenPanel("Global/GameExitPanel");
        }

		NotificationManager.GetInstance().NotifyBack();
		TimerSchedule.GetInstance().AddSchedule("NotifyBack", () => {
			NotificationManager.GetInstance().CancelNotifyBack();
		}, 10 * 60 * 1000, false);
	}

	/// <summary>
	/// Freezing Time.timeScale at 0 stops scaled time, including WaitForSeconds coroutines such as
	/// ShowJieSuan. Both Pause and Resume act only on a real state change.
	/// </summary>
	public static void Pause()
	{
		if (!isPause)
		{
		    Time.timeScale = 0f;
		    isPause = true;
			UIPanelManagerGlobal.ClearClickEffect();
		}
	}

	/// <summary>
	/// Restores the combined speed/slow scale rather than 1, so a sped-up battle resumes at its
	/// speed.
	/// </summary>
	public static void Resume()
	{
		if (isPause)
		{
		    Time.timeScale = gameTimeScale * slowTimeScale;
		    isPause = false;
		}
	}

	public static void ChangeFPS(bool low)
	{
		if (low)
			Application.targetFrameRate = FPS_LOADING;
		else
			Application.targetFrameRate = FPS_DEFAULT;
		// Derived from the frame rate just applied: 1 / 30 is about 0.0333, 1 / 10 is 0.1.
		standardDeltaTime = 1.0f / Application.targetFrameRate;
	}
	
    /// <summary>
    /// Values below 1 are logged and ignored, leaving the current speed; 2 with no slow motion
    /// gives Time.timeScale 2.
    /// </summary>
    public static void SetGameSpeed(float timeScale)
	{
        if (timeScale < 1)
        {
            Debug.LogError("SetGameSpeed = " + timeScale);
            return;
        }
        
        gameTimeScale = timeScale;
		Time.timeScale = gameTimeScale * slowTimeScale;
    }
    
    /// <summary>
    /// Slow factors above 1 are logged and ignored. Turning slow off resets the factor to 1, so
    /// only gameTimeScale remains.
    /// </summary>
    public static void SetGameSlow(bool slow, float timeScale = 1)
    {
        if (slow)
        {
            if (timeScale > 1)
            {
                Debug.LogError("SetGameSlow = " + timeScale);
                return;
            }
            
            slowTimeScale = timeScale;
        }
        else
        {
            slowTimeScale = 1f;
        }
        
		Time.timeScale = gameTimeScale * slowTimeScale;
    }

    /// <summary>
    /// open game notice
    /// </summary>
    public void OpenGameNotice(bool needWait = false)
    {
		if (needWait)
		{
			if (!UIPanelManagerGlobal.isFlower)
			{
				UIPanelManagerGlobal.ShowFlower();
			}
		}
        string key = MUtils.Get16Md5Str("SAFE_KEY_PLACEHOLDER").ToUpper();
		string getNoticeUrl = string.Format(DownloadManager.loginServerInfo + "clientNotice.py?gameCode={0}&safeMd5={1}&clientBatch={2}", "4", key, DownloadManager.setting.branchNumber);
		getNoticeUrl = getNoticeUrl.Replace(" ", string.Empty);
		StartCoroutine(GetNotice(getNoticeUrl, needWait));
    }

	/// <summary>
	/// Waits 0.4 s when needWait, then fetches the notice and hides the spinner whether or not the
	/// request failed. On success the text is saved, and the announcement panel opens only if the
	/// game is still in the login state.
	/// </summary>
	public IEnumerator GetNotice(string url, bool needWait)
	{
		if (needWait)
		{
			yield return new WaitForSeconds(0.4f);
		}
		WWW www = new WWW(url);
		yield return www;
		UIPanelManagerGlobal.HideFlower();
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(www.url + "error is :" + www.error);
		}
		else
		{
			GameSettingData.AnnouncementSave = www.text;
			if (curState != GameState.GS_LOGIN)
			{
				yield break;
			}
			UIPanelManagerGlobal.instance.OpenPanel("Global/Announcement", GameSettingData.AnnouncementSave);
		}
	}
	#endregion
    
    #region 场景跳转相关;
    // 进入游戏;
    public static void EnterGame()
	{
		DownloadManager.instance.SetState(1230);
		if (BeginnersGuideLogic.IsNewbeWaveFinished())
		{
			// 直接进入游戏主场景;
			StartCityScene();
		}
		else
		{   // 进入新手关卡;
			BeginnersGuideLogic.EnterNewbeWave(100001);
		}
	}

    // 启动Splash场景;
	public static void StartSplash()
    {
        ChangeGameState(GameState.GS_SPLASH);

		UIPanelManagerGlobal.instance.OpenPanel("Login/UISplashPanel");
        AdjustUtil.GetInstance().TrackEvent("af_openApp");	//打开App
		MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.BeginSplash, "启动游戏");
	}

    // 启动登陆场景;
	public static void StartLoginScene()
    {
        if (LoadingManager.IsLoading() || curState == GameState.GS_LOGIN)
        {
            return;
        }
		ChangeGameState(GameState.GS_LOGIN);
        MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.BeginSecondLoad, "开始二次加载");
		LoadingManager.GetInstance().StartLoad("City");
		UILoadingPanel.Show(false);
	}

	// 进入主城游戏场景;
	public static void StartCityScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
		ChangeGameState(GameState.GS_CITY);
		if (prevState == GameState.GS_LOGIN)
		{
			LoadingManager.GetInstance().FastSwitch();
		}
		else
		{
		    LoadingManager.GetInstance().StartLoad("City");
		    UILoadingPanel.Show(true);
		}
    }

	/// <summary>
	/// Does nothing while loading or when already at splash or login. The steps are: exit message
	/// (optional), release of global UI, guide logout, clearing of login info (optional), state
	/// change, then a fast switch from the city or a full "City" load otherwise. After that all
	/// user data is cleared, including DynamicDataCenter, and slow motion, speed and pause are
	/// reset so Time.timeScale ends at 1. Finally the 05:00 logout timer is removed.
	/// </summary>
	public static void ReturnTOLogin(bool sendToServer = true, bool clearPreUser = true)
	{
		if (LoadingManager.IsLoading()
			|| curState == GameState.GS_SPLASH
			|| curState == GameState.GS_LOGIN)
		{
				return;
		}

		if (sendToServer)
		{
			SystemCGMessage.CG_Sys_Exit(false);
		}
		if (UIPanelManagerGlobal.instance != null)
		{
			UIPanelManagerGlobal.Release();
		}
		BeginnersGuideLogic.OnLogout();
		if (clearPreUser)
		{
			LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);
		}

        LevelManagerLogin.isBindAccountIng = false;
		ChangeGameState(GameState.GS_LOGIN);
		if (prevState == GameState.GS_CITY)
		{
			LoadingManager.GetInstance().FastSwitch();
		}
        else
		{
		    LoadingManager.GetInstance().StartLoad("City");
		}
		
		ClearLastUserData(false);
		SetGameSlow(false);
		SetGameSpeed(1);
		Resume();	//如果战斗中退出应用会有问题
		//cancel update
		ServerTimer.RemoveExecuteTimeKey("checkTimeOnLoginOut");

		DataEyeUtil.GetInstance().DataEyeLogout();
    }

	//进入竞技场
	public static void StartArenaScene()
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}

			ArenaDataCenter.RequestArenaList(true);

		SetChangeScenePanel("City/ArenaPanel");
		if (IsInCity())
		{
			OpenChangeScenePanel();
		}
		else
		{
			ChangeGameState(GameState.GS_ARENA);
			LoadingManager.GetInstance().FastLoad();
		}
	}

	//进入军团boss
	public static void StartArmyBossScene()
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}
		SetChangeScenePanel("Club/ClubWorldBossUIPanel");
		if (Main.IsInCity())
		{
			OpenChangeScenePanel();
		}
		else
		{
			ChangeGameState(GameState.GS_CLUB_ARMY_BOSS);
			LoadingManager.GetInstance().FastLoad();
		}
	}

	/// <summary>
	/// Same pattern as the arena, with the ladder match panel and GS_LADDER_MATCH.
	/// </summary>
	public static void StartLadderMatchScene()
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}

		SetChangeScenePanel("City/UILadderMatchPanel");
		if (Main.IsInCity())
		{
			OpenChangeScenePanel();
		}
		else
		{
			ChangeGameState(GameState.GS_LADDER_MATCH);
			LoadingManager.GetInstance().FastLoad();
		}
	}

    //进入饰品商店场景
    //饰品商店直接进入主城的一个面板，没有单独进入的场景，就无法将panel的data传进去
    //所以用国战派发的形式，GS_ORNAMENT主要是给回退用的
    public static void StartOrnamentScene(bool isReturn = false, bool gotDebris = false)
    {
		// On the return path the panel receives one bool, the inverse of gotDebris; otherwise it
		// gets no params.
		if (LoadingManager.IsLoading())
		{
			return;
		}
        if (isReturn)
            SetChangeScenePanel("City/OrnamentPickPanel", !gotDebris);
        else
            SetChangeScenePanel("City/OrnamentPickPanel");

        if (Main.IsInCity())
		{
			OpenChangeScenePanel();
		}
		else
		{
			ChangeGameState(GameState.GS_ORNAMENT);
			LoadingManager.GetInstance().FastLoad();
		}
    }

	/// START 无限试练场
	public static void StartTowerScene()
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}
		
		InfiniteTowerDataCenter.RequirestSeverData();
        ArenaDataCenter.RequestArenaEmbattle(true);

		ChangeGameState(GameState.GS_TOWER);
		LoadingManager.GetInstance().StartLoad("InfiniteTower");
		UILoadingPanel.Show(true);
	}
	///START 无限试炼场
	
	/// START 炼狱
	public static void StartWarHighestBattleScene()
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}

		ChangeGameState(GameState.GS_WARHIGHEST);
		WarhighestCGMessage.CG_WarHighest_Enter(true);
		LoadingManager.GetInstance().StartLoad("EnhanceBattle");
		UILoadingPanel.Show(true);
	}
    
	/// <summary>
	/// waveID -1 means reuse Main.waveID. A daily battle returns to the city through a full load
	/// with the daily instance panel pending. Any other type goes to GS_LEVELMAP by FastLoad, with
	/// the level panel receiving waveID, arrowWaveID and showDetail. Game speed is reset to 1
	/// first.
	/// </summary>
	public static void StartLevelMapScene(int waveID = -1, int arrowWaveID = -1, bool showDetail = false)
    {
		if (LoadingManager.IsLoading())
		{
			return;
		}
        Main.SetGameSpeed(1);
		if (battleType == BattleType.DAILY_BATTLE)
		{
			SetChangeScenePanel("City/DailyInstance");
			ChangeGameState(GameState.GS_CITY);
			LoadingManager.GetInstance().StartLoad("City");
			UILoadingPanel.Show(true);
		}
		else
		{
			if(waveID == -1)
				waveID = Main.waveID;
			SetChangeScenePanel("City/UIFbLevelPanel", waveID, arrowWaveID, showDetail);
			ChangeGameState(GameState.GS_LEVELMAP);
			LoadingManager.GetInstance().FastLoad();
		}
	}
	
	/// <summary>
	/// levelID is waveID / 100 with integer division, so 100001 gives 1000. The state is changed
	/// before the template lookup. With no template for waveID the state is still GS_BATTLE_PVE,
	/// but no load starts and isXtreme and gameMode keep their old values.
	/// </summary>
	public static void StartBattleScene(BattleType type, int waveID)
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}
		ChangeGameState(GameState.GS_BATTLE_PVE);
		Main.waveID = waveID;
		Main.levelID = waveID / 100;
		battleType = type;
		if (type != BattleType.DAILY_BATTLE && type != BattleType.ELITE_BATTLE)
		{
		    BattleFieldDataCenter.IsExistLevelInfo(levelID);
		}
		BattleNormalSetVO battleField = StaticDataCenter.GetBattleNormalTemplate(waveID);
		if (battleField != null)
		{
			isXtreme = (BattleXtreme)battleField.isXtreme;
			gameMode = (EBattleGameMode)battleField.gameMode;
			LoadingManager.GetInstance().StartLoad(battleField.mapID);
			UILoadingPanel.Show(true);
		}
	}
	
	/// <summary>
	/// Ignored while loading or when already in the club.
	/// </summary>
	public static void StartClubScene()
	{
		if (LoadingManager.IsLoading() || curState == GameState.GS_CLUB)
		{
			return;
		}

		ChangeGameState(GameState.GS_CLUB);
		LoadingManager.GetInstance().StartLoad("Club");
		UILoadingPanel.Show(true);
	}
    
    // 进入俱乐部副本大厅;
	public static void StartClubBattleScene()
    {
		if (LoadingManager.IsLoading())
        {
            return;
        }
        Main.SetGameSpeed(1);
        
        ClubBattleDataCenter.RequestBattleStatus();
		
		SetChangeScenePanel("Club/ClubFbEntrancePanel");
		ChangeGameState(GameState.GS_CLUB_BATTLE);			// 切换到大厅状态;
		LoadingManager.GetInstance().FastLoad();
	}

	/// <summary>
	/// Like StartBattleScene but always CLUB_BATTLE type, under GS_CLUB_PVE; levelID is waveID /
	/// 100.
	/// </summary>
	public static void StartClubPVEScene(int waveID)
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}
		ChangeGameState(GameState.GS_CLUB_PVE);
		Main.waveID = waveID;
		Main.levelID = waveID / 100;
		battleType = BattleType.CLUB_BATTLE;
		BattleNormalSetVO battleField = StaticDataCenter.GetBattleNormalTemplate(waveID);
        
		if (battleField != null)
		{
			isXtreme = (BattleXtreme)battleField.isXtreme;
			gameMode = (EBattleGameMode)battleField.gameMode;
			LoadingManager.GetInstance().StartLoad(battleField.mapID);
			UILoadingPanel.Show(true);
		}
	}
	
	/// <summary>
	/// Forces gameMode to DAILY_BOSS. LevelManagerPVP.instance.StartScreen runs right after the
	/// PVPBattle load starts, so that instance must already exist at this point.
	/// </summary>
	public static void StartClubPVPScene()
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}
		
		ChangeGameState(GameState.GS_CLUB_PVP);
		gameMode = EBattleGameMode.DAILY_BOSS;
		LoadingManager.GetInstance().StartLoad("PVPBattle");
        LevelManagerPVP.instance.StartScreen();
		UILoadingPanel.Show(false);
	}
    
	/// <summary>
	/// Same sequence as StartClubPVPScene, but under GS_BATTLE_PVP.
	/// </summary>
	public static void StartPvpBattleScene()
    {
		if (LoadingManager.IsLoading())
        {
            return;
        }
		
		ChangeGameState(GameState.GS_BATTLE_PVP);
		gameMode = EBattleGameMode.DAILY_BOSS;
		LoadingManager.GetInstance().StartLoad("PVPBattle");
        LevelManagerPVP.instance.StartScreen();
		UILoadingPanel.Show(false);
	}

    	
	/// <summary>
	/// Same as StartBattleScene without the level-info check, under GS_TEAMFIGHTING_PVE.
	/// </summary>
	public static void StartTeamFightingPveScene(BattleType type, int waveID)
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}

		ChangeGameState(GameState.GS_TEAMFIGHTING_PVE);
		Main.waveID = waveID;
		Main.levelID = waveID / 100;
		battleType = type;
		BattleNormalSetVO battleField = StaticDataCenter.GetBattleNormalTemplate(waveID);
		if (battleField != null)
		{
			isXtreme = (BattleXtreme)battleField.isXtreme;
			gameMode = (EBattleGameMode)battleField.gameMode;
			LoadingManager.GetInstance().StartLoad(battleField.mapID);
			UILoadingPanel.Show(true);
		}
	}


    // 进入主城组队界面;
    public static void StartTeamFightingScene()
    {
		if (LoadingManager.IsLoading())
		{
			return;
		}

		SetChangeScenePanel("City/TeamFightingMainPanel");
        ChangeGameState(GameState.GS_CITY);
        LoadingManager.GetInstance().StartLoad("City");
        UILoadingPanel.Show(true);
    }

	//精英关卡
	public static void StartEliteCopyScene()
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}

		SetChangeScenePanel("City/EliteCopyPanel");
        ChangeGameState(GameState.GS_CITY);
        LoadingManager.GetInstance().StartLoad("City");
        UILoadingPanel.Show(true);
	}

	/// START 世界关卡
	///进入炼狱首页;
	public static void StartWarhighestScene()
	{
		if (LoadingManager.IsLoading())
		{
			return;
		}

		ChangeGameState(GameState.GS_WARHIGHEST);
		WarhighestCGMessage.CG_WarHighest_Enter(true);
		LoadingManager.GetInstance().StartLoad("EnhanceBattle");
	}
	
	/// 进入炼狱战斗;
	public static void StartWarHighestPVEScene(int levelID,int waveID)
    {
		if (LoadingManager.IsLoading())
        {
            return;
        }
		
		ChangeGameState(GameState.GS_WARHIGHEST_PVE);
        Main.waveID = waveID;
        Main.levelID = levelID;
		battleType = BattleType.WARHIGHEST_BATTLE;
		var herolist = WarhighestDataCenter.GetHerolist(levelID);
        HeroDataCenter.SetHeroHelpListInWarhighest(herolist);		
		BattleNormalSetVO battleField = StaticDataCenter.GetBattleNormalTemplate(waveID);

		if (battleField != null)
		{
			isXtreme = (BattleXtreme)battleField.isXtreme;
			gameMode = (EBattleGameMode)battleField.gameMode;
			LoadingManager.GetInstance().StartLoad(WarhighestDataCenter.curEnterWaveData.mapId);
			UILoadingPanel.Show(true);
		}

	}
	/// END 世界关卡

	private static void ChangeGameState(GameState gameState)
    {
        prevState = curState;
        curState = gameState;
		
		if (prevState == GameState.GS_CITY)
		{
			if (UIScreenBackgroundDrag.instance != null)
			{
				Main.preMainCityCameraPos = UIScreenBackgroundDrag.instance.transform.position;
			}
			Main.preMainCityCameraPos.w = 1;
		}
    }
    #endregion

    #region 游戏状态判断;
    public static bool IsInSplash()
    {
        return curState == GameState.GS_SPLASH;
    }

    public static bool IsInLogin()
    {
        return curState == GameState.GS_LOGIN;
    }

    public static bool IsInCity()
    {
        return curState == GameState.GS_CITY;
    }
    
    public static bool IsInLevelMap()
    {
        return curState == GameState.GS_LEVELMAP;
    }

    /// <summary>
    /// Covers the PVE and PVP battle states listed here; GS_CLUB_BATTLE is a hall, not a battle.
    /// </summary>
    public static bool IsInBattle()
    {
		return (curState == GameState.GS_BATTLE_PVE ||
                curState == GameState.GS_BATTLE_PVP ||
                curState == GameState.GS_CLUB_PVE ||
                curState == GameState.GS_CLUB_PVP ||
                curState == GameState.GS_WARHIGHEST_PVE ||
				curState == GameState.GS_TEAMFIGHTING_PVE);
    }
	
	public static bool IsInPveBattle()
	{
		return (curState == GameState.GS_BATTLE_PVE ||
               curState == GameState.GS_CLUB_PVE ||
               curState == GameState.GS_WARHIGHEST_PVE ||
			   curState == GameState.GS_TEAMFIGHTING_PVE);
	}

    public static bool IsInWarHighestPveBattle()
    {
        return curState == GameState.GS_WARHIGHEST_PVE;
    }

    /// <summary>
    /// Checks the same state as IsInWarHighestPveBattle.
    /// </summary>
    public static bool IsInWarEliteBattle()
    {
		return curState == GameState.GS_WARHIGHEST_PVE;
    }

	public static bool IsInTeamFightingPveBattle()
	{
		return curState == GameState.GS_TEAMFIGHTING_PVE;
	}

	public static bool IsInClubPveBattle()
	{
		return curState == GameState.GS_CLUB_PVE;
	}

	public static bool IsInPvpBattle()
	{
		return curState == GameState.GS_BATTLE_PVP || 
				curState == GameState.GS_CLUB_PVP;
	}

	public static bool IsInClubBattle()
	{
		return curState == GameState.GS_CLUB_BATTLE;
	}
	
	public static bool IsInClub()
	{
		return curState == GameState.GS_CLUB;
	}

	public static bool IsInClubPvpBattle()
	{
		return curState == GameState.GS_CLUB_PVP;
	}

	public static bool IsInArena()
	{
		return curState == GameState.GS_ARENA;
	}

	public static bool IsInTower()
	{
		return curState == GameState.GS_TOWER;
	}
	
	public static bool IsInWarhighest()		// 是否在炼狱中;
	{
		return curState == GameState.GS_WARHIGHEST;
	}

    public static bool IsInOrnamentPic()
    {
        return curState == GameState.GS_ORNAMENT;
    }

    /// <summary>
    /// Arena, tower and ornament states; PreIsPVPCity checks the same three against prevState.
    /// </summary>
    public static bool IsInPVPCity()
    {
        return IsInArena() || IsInTower() || IsInOrnamentPic();
    }

    public static bool PreIsPVPCity()
    {
        return (prevState == GameState.GS_ARENA || prevState == GameState.GS_ORNAMENT ||
                prevState == GameState.GS_TOWER);
    }
    #endregion
    
    #region LevelManager管理;
    // 创建场景管理器;
	public void CreateLevelManager()
    {
        levelManager = GetLevelManager(curState);
        if (levelManager == null)
        {
            switch (curState)
            {
                case GameState.GS_CITY:
                case GameState.GS_ARENA:
                case GameState.GS_ORNAMENT:
                case GameState.GS_LEVELMAP:     // 主场景;
                case GameState.GS_LADDER_MATCH:
                    levelManager = levelManagerGo.AddComponent<LevelManagerCity>();
                    break;
                case GameState.GS_BATTLE_PVE:   // 战斗场景, 对战怪物;
                case GameState.GS_CLUB_PVE:     // 俱乐部副本中对战怪物;
				case GameState.GS_WARHIGHEST_PVE:	// 炼狱战斗;
				case GameState.GS_TEAMFIGHTING_PVE: // 组队;
                    levelManager = levelManagerGo.AddComponent<LevelManagerBattle>();
                    break;
                case GameState.GS_BATTLE_PVP:   // 战斗场景, PVP;
                case GameState.GS_CLUB_PVP:     // 俱乐部PVP对战场景;
                    levelManager = levelManagerGo.AddComponent<LevelManagerPVP>();
                    break;
                case GameState.GS_TOWER:        // 试炼场; 
                    levelManager = levelManagerGo.AddComponent<LevelManagerInfiniteTower>();
					break;
				case GameState.GS_WARHIGHEST:	//世界关卡
					levelManager = levelManagerGo.AddComponent<LevelManagerWarhighest>();
					break;
				case GameState.GS_CLUB:
				case GameState.GS_CLUB_BATTLE:
				case GameState.GS_CLUB_ARMY_BOSS:
					levelManager = levelManagerGo.AddComponent<LevelManagerClub>();
					break;
                case GameState.GS_LOGIN:        // 登陆界面;
                    levelManager = levelManagerGo.AddComponent<LevelManagerLogin>();
                    break;
                case GameState.GS_SPLASH:       // 启动界面, 不需要场景管理器, 直接返回即可;
                    return;
            }
        }
        levelManager.InitUIPanel();			// 场景管理器设置场景对象;
    }

    // 销毁静态场景管理器;
	public void DestroyLevelManager()
    {
        LevelManagerBase curLm = GetInstance().GetLevelManager(prevState);
        if (curLm == levelManager)
        {
            curLm.Release(false);
        }

        LevelManagerBase[] lms = levelManagerGo.GetComponents<LevelManagerBase>();
        foreach(LevelManagerBase lm in lms)
        {
            if (lm != levelManager)
            {
                lm.Release(false);
                GameObject.Destroy(lm);
            }
        }
    }

    // 返回当前场景管理器;
    public static LevelManagerBase GetLevelManager()
    {
        return levelManager;
    }

    /// <summary>
    /// Returns null when no container is set or the state has no mapping, such as GS_SPLASH or
    /// GS_NONE.
    /// </summary>
    public LevelManagerBase GetLevelManager(GameState gs)
    {
        if (null == levelManagerGo)
        {
            return null;
        }
        
        switch (gs)
        {
            case GameState.GS_CITY:
            case GameState.GS_ARENA:
            case GameState.GS_ORNAMENT:
            case GameState.GS_LEVELMAP:     // 主场景;
            case GameState.GS_LADDER_MATCH:
                {
					return levelManagerGo.GetComponent<LevelManagerCity>();
                }
            case GameState.GS_BATTLE_PVE:   // 战斗场景, 对战怪物;
            case GameState.GS_CLUB_PVE:     // 俱乐部副本中对战怪物;
			case GameState.GS_WARHIGHEST_PVE:	// 炼狱 世界副本 战斗
			case GameState.GS_TEAMFIGHTING_PVE: // 组队;
                {
					return levelManagerGo.GetComponent<LevelManagerBattle>();
                }
            case GameState.GS_BATTLE_PVP:   // 战斗场景, PVP;
            case GameState.GS_CLUB_PVP:     // 俱乐部PVP对战场景;
                return levelManagerGo.GetComponent<LevelManagerPVP>();
            case GameState.GS_TOWER:        // 试炼场; 
                return levelManagerGo.GetComponent<LevelManagerInfiniteTower>();
			case GameState.GS_WARHIGHEST:	// 世界关卡

				return levelManagerGo.GetComponent<LevelManagerWarhighest>();
			case GameState.GS_CLUB:
			case GameState.GS_CLUB_BATTLE:
            case GameState.GS_CLUB_ARMY_BOSS:
				return levelManagerGo.GetComponent<LevelManagerClub>();
            case GameState.GS_LOGIN:       // 登陆界面;
                return levelManagerGo.GetComponent<LevelManagerLogin>();
            default:
                return null;
        }
    }
    
    public void StartCoroutineShowJieSuan(GC_War_End_Msg msg)
    {
        StartCoroutine(ShowJieSuan(msg));
    }
    
    /// <summary>
    /// Waits 2 s of scaled time, so it stalls while paused. It then opens the result panel with
    /// BattleFieldDataCenter.battleJieSuanMsg.
    /// </summary>
    public IEnumerator ShowJieSuan(GC_War_End_Msg msg)
    {

        yield return new WaitForSeconds(2f);
		UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel", BattleFieldDataCenter.battleJieSuanMsg);
    }
    #endregion
    
	public void QuitGame()
	{
        //send exit msg
		SystemCGMessage.CG_Sys_Exit(true);
        Application.Quit();
    }

	/// <summary>
	/// Schedules a forced logout at the next 05:00 server time; at 03:00 the target is 05:00 that
	/// day, at 06:00 it is 05:00 the next day, and exactly 05:00 is not later, so it targets that
	/// moment. Any exception is logged and nothing is scheduled.
	/// </summary>
	public static void CheckLoginOutOnTimeFive()
	{
		try
		{
			DateTime nowTime = SystemDataCenter.GetServerDateTime();
			DateTime outTime = new DateTime(nowTime.Year,nowTime.Month,nowTime.Day,5,0,0);
			if (nowTime > outTime)
			{
				outTime = new DateTime(outTime.Ticks + TimeSpan.TicksPerDay);
			}
			ServerTimer.AddExecuteTimeList("checkTimeOnLoginOut", CheckLoginOutCallBack, outTime, 0d, true);
		}
		catch (Exception ex)
		{
			Debug.LogError("CheckLoginOutOnTimeFive Error:" + ex);
		}
	}

	/// <summary>
	/// Uses the same 05:00 target and returns the gap in 100-nanosecond file-time units; at 03:00
	/// that is 2 hours, 72,000,000,000.
	/// </summary>
	public static long GetLoginOutCountdown()
	{
		DateTime nowTime = SystemDataCenter.GetServerDateTime();
		DateTime outTime = new DateTime(nowTime.Year,nowTime.Month,nowTime.Day,5,0,0);
		if (nowTime > outTime)
		{
			outTime = new DateTime(outTime.Ticks + TimeSpan.TicksPerDay);
		}
		return outTime.ToFileTime() - nowTime.ToFileTime();
	}

	/// <summary>
	/// When the timer reports 0 it returns to login without a server exit message, keeping the
	/// stored login info, then schedules the next day's check.
	/// </summary>
	static void CheckLoginOutCallBack(double time, string key)
	{
		if (time == 0)
		{
			ReturnTOLogin(false, false);
			CheckLoginOutOnTimeFive();
		}
	}
    #region GUI相关方法;

    void OnGUI()
    {
    }
    #endregion

	/// <summary>
	/// Logs off the platform and empties the network state and every per-user data center and
	/// notice pool. switchServ true keeps DynamicDataCenter.
	/// </summary>
	public static void ClearLastUserData(bool switchServ = false)
	{
		PlatformManager.LogOff();
		UIPanelManagerGlobal.HideFlower();
		NetService.ClearAllData();
		HeroDataCenter.Clear();
		TaskDataCenter.RemoveAllDatas();
		RoleDataCenter.RemoveAllDatas();
		BagDataCenter.RemoveAllData();
		BattleFieldDataCenter.RemoveAllDatas();
		ChargeDataCenter.RemoveAllDatas();
		MailDataCenter.RemoveAllDatas();
		OrnamentDataCenter.RemoveAllDatas();
		PvpDataCenter.RemoveAllDatas();
		TreasureDataCenter.RemoveAllDatas();
        PetDataCenter.RemoveAllData();
		WorldBossDataCenter.RemoveAllData();
		ArenaDataCenter.RemoveAllDatas();
		SignInLogic.RemoveAllDatas();
		if (!switchServ){
			DynamicDataCenter.RemoveAllData();
		}
        RedPointManager.GetInstance().RemoveAllData(false);
		DialogueLogic.RemoveCurrentData();
		DailyTaskDatacenter.RemoveAllData();
		OperationActivityDataCenter.RemoveAllData();
		ShareDataCenter.RemoveAllDatas();
		LadderDataCenter.RemoveAllDatas();
		MoneyTreeDataCenter.RemoveAllDatas();
		ClubDataCenter.RemoveAllData();
		ClubRedPacketDataCenter.RemoveAllData();
		ClubBattleDataCenter.RemoveAllData();
		ClubWarDataCenter.RemoveAllData();
		LimitGodHeroDataCenter.RemoveAllData();
		SystemDataCenter.RemoveAllDatas();
        FBInviteDataCenter.ClearFBInviteList();
		UIPlayerHornPanel.playerNoticePoolLst.Clear();
		UISystemHornPanel.systemNoticePoolLst.Clear();
		InviteDataCenter.RemoveAllDatas();
		WarhighestDataCenter.RemoveAllDatas();
        RecruitDataCenter.RemoveAllDatas();
        ClubBossDataCenter.instance.RemoveAllData();
        ArtifactDataCenter.RemoveAllDatas();
        GoldenDataCenter.RemoveAllDatas();
		TeamFightingDataCenter.RemoveAllData();
		FeedbackDataCenter.RemoveAllData();
		HitPlannnerDataCenter.RemoveAllData();
		OnlineRewardDataCenter.OnlineRewardRelease();
	}

	/// <summary>
	/// Parameterless entry point that returns to login without the server message and keeps login
	/// info.
	/// </summary>
	public void SendMessageCallReturnTOLogin()
	{
		ReturnTOLogin(false, false);
	}

	/// <summary>
	/// Needs role data to be loaded, as the name is read for the log. The quit runs one second
	/// later through Invoke by method name, so renaming ForceQuitAsDataException would break it.
	/// </summary>
	public static void OnPlayerDataException()
	{
		Debug.LogErrorFormat("!!!!!!玩家\"{0}\"数据异常!!!!!!", RoleDataCenter.roleInfoData.roleInfoBean.name);

		_instance.Invoke("ForceQuitAsDataException", 1);
	}

	void ForceQuitAsDataException()
	{
		Debug.Log("Application.Quit");
		Application.Quit();
	}

    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
        }
    }

	/// <summary>
	/// Returns "0" when the region ID cannot be read, for example with no download setting.
	/// </summary>
	public static string GetSpreadID()
	{
		string spredID = "0";
		try
		{
			spredID = DownloadManager.setting.regionID.ToString();
		}
		catch (Exception ex)
		{
			Debug.LogError("GetSpreadID Exception" + ex);
		}
		return spredID;
	}

	/// <summary>
	/// Needs the instance and its loadingBgCamera to be set.
	/// </summary>
	public static void ShowLoadingBgCamera(bool show)
	{
		_instance.loadingBgCamera.SetActive(show);
	}
	
	static List<GameServerVO> gameSeverList;
	public static void SetGameServerData(List<GameServerVO> list)
	{
		gameSeverList = list;
	}
	
	/// <summary>
	/// Linear search returning the first server with a matching ID, or null when no list has been
	/// set or none matches.
	/// </summary>
	public static GameServerVO GetGameServerDataByID(int serverID)
	{
		if (gameSeverList == null)
			return null;
		foreach (var item in gameSeverList)
		{
			if (serverID == item.serverID)
				return item;
		}
		return null;
    }
}
