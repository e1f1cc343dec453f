/*
 * Drives the login screen shown before entering a server. On open it toggles buttons by platform
 * and settings, and on resume it refreshes the server name, status and account text. Entering the
 * game first asks the center server for server information, then either moves to the
 * resource-download check when CompareVersionFast reports a change, or moves LevelManagerLogin to
 * game-server login. Other buttons switch the login state to server choice, reset the account and
 * third-party logins, or open the announcement and area panels.
 */
using UnityEngine;

public class UILoginServerPanel : UIPanelCtrlBase
{
	public GameObject switchAcountLabel;
	public UILabel lblUserID;
	public UILabel lblServerName;
	public UISprite serverStatus;
	
	public UITexture textureLogo;

    public UILabel tapToLogin;

	public TweenPosition tweenUserID;

    public GameObject selectServBtn;

	public void ShowAnimAppear()
	{
	}

	protected override void _OnOpen (params object[] obj)
	{
        if (!PlatformManager.IsNeedRegistUser())
        {
            transform.Find("BtnChooseAccount").gameObject.SetActive(false);
        }

        if (DownloadManager.ShowServerList)
        {
            selectServBtn.SetActive(true);
        }
        else
        {
            selectServBtn.SetActive(false);
        }

        tapToLogin.text = StormLocalization.GetGULK("Tap_To_Login");
    }
	
	protected override void _OnClose ()
	{
	}

	protected override void _OnPause()
	{
		base._OnPause();
	}
	
	protected override void _OnResume()
	{
        base._OnResume();
		SetUIInfo();
	}
	
	public void SetUIInfo()
	{
        if (PlatformManager.IsSupportSwitchAccount())
        {
        }
        else
        {
			switchAcountLabel.SetActive(false);
        }

        // When no effective server is returned, the previous name and status stay on screen.
        GameServerVO serverVO = LevelManagerLogin.GetEffectServerInfo();
        if (serverVO != null)
        {
            lblServerName.text = serverVO.serverName;
            SetGameServerStatus(serverVO.serverState);
        }

        if (LevelManagerLogin.isYKLogin)
        {
			lblUserID.text = string.Format(StormLocalization.GetGULK("Login_Success"), LevelManagerLogin.loginAccount);
        }
        else
        {
			// Outside guest login, any channel platform shows the default-account text; only
			// Default and ExplorerPC show the logged-in account.
			if( PlatformManager.platformType !=Platform.Default //渠道判断
               && PlatformManager.platformType != Platform.ExplorerPC //由于ExplorerPC 在初次加载的时候需要登录 
                )
            {
				lblUserID.text = StormLocalization.GetGULK("Login_Default_Account");
			}
            else
            {
				lblUserID.text = string.Format(StormLocalization.GetGULK("Login_Success"), LevelManagerLogin.loginAccount );
            }
        }

        // The label tweens in with no delay; OnTweenUserIDFinish then plays it in reverse after a
        // 3-second delay, so the account text shows briefly and moves back.
        tweenUserID.delay = 0;
        tweenUserID.PlayForward();
    }

    public void SetGameServerStatus(int status)
    {
		if (serverStatus != null) {
			serverStatus.spriteName = LevelManagerLogin.imageStatus[status];
		}
    }

    public void OnTweenUserIDFinish()
    {
        tweenUserID.delay = 3;
        tweenUserID.PlayReverse();
    }

    public void ChooseServer()
    {
		LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_CHOOSE_SERVER);
		DownloadManager.GetIntance().RequestGameServer();
    }

    public void ChangeAccount()
    {
        MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.CustumEnterSdk, "手动进入SDK");

		// Clears the stored login info and returns to the login-type state before asking the
		// platform to switch users.
		LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);
		LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);

        BasePlatform platform = PlatformManager.GetCurrentPlatformController();

        if (platform != null && PlatformManager.IsSupportSwitchAccount())
        {
			platform.pxPlatformSwitchUser();
        }

        // Only one of Facebook or Google is logged out, and Facebook takes precedence. Both flags
        // are then cleared and written by SavePlayerPrefs.
        if (LevelManagerLogin.isFacebookLogin) { FaceBookUtil.GetInstance().FacebookLogout(); }
        else if (LevelManagerLogin.isGoogleLogin) { GooglePlayGameSDK.GoogleLogout(); }
        LevelManagerLogin.isFacebookLogin = false;
        LevelManagerLogin.isGoogleLogin = false;

        LevelManagerLogin.SavePlayerPrefs();
    }

	public void EnterUserCenter()
	{
		PlatformManager.OpenBBS();
    }

    public void EnterGame()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickEnterGame);

        // The center-server reply is handled by GetResourchBanchVersion.
        DownloadManager.instance.RequestCenterServer(GetResourchBanchVersion);
    }

    private void GetResourchBanchVersion(string strResponse)
    {
        // A reply that SetServerInfos rejects ends the flow here with no state change.
        if (!DownloadManager.instance.SetServerInfos(strResponse))
            return;

        //判断版本更新
        if (!TDDebug.DonotCheckRes_WorkOffline && ResourceManager.GetInstance().CompareVersionFast())
        {
            // The version check is skipped when DonotCheckRes_WorkOffline is set. When
            // CompareVersionFast reports a change, download checking takes over and game-server
            // login does not start.
            DownloadManager.GetIntance().SetState(DownloadManager.STATE_CHECKDOWNLOAD);
            return;
        }

        LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_LOGIN_GAMESERVER);
    }

    public void OnShowAnnouncement()
    {
        // The announcement panel opens only when a saved announcement exists.
        if (GameSettingData.AnnouncementSave == null)
        {
            return;
        }

        UIPanelManagerGlobal.instance.OpenPanel("Global/Announcement");
    }

    public void OnChangeArea() 
    {
        MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.CustumEnterArea, "手动进入大区选择");

        UIPanelManagerLocal.instance.OpenPanel("Login/SelectAreaPanelPanel");
    }
}
