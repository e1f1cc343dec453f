/*
 * Holds two login panels. The notice panel either clears the stored login info and starts account
 * login, or starts guest login, and closes itself after either one. The login-type panel shows
 * login buttons by platform and then calls AccountLogin directly from _OnOpen, so opening it
 * already starts account login. Its other buttons open the guest notice or start Facebook or
 * Google login behind the force-input panel.
 */
using UnityEngine;
using static Config;

public class UIRegistAccountNoticePanel : UIPanelCtrlBase
{
	public  void OnRegistAccountClicked()
	{
        Main.GetInstance().SendMarkPointInfo(EmMarkPoint.ClickQuickLoginToRegister);

        // Login info is emptied first, so AccountLogin runs with no stored account.
        LevelManagerLogin.SetLoginInfo(false, string.Empty, string.Empty);
        LevelManagerLogin.GetInstance().AccountLogin();
        CloseClick();
	}
	
	public  void OnYKLoginClicked()
	{
        Main.GetInstance().SendMarkPointInfo(EmMarkPoint.ClickQuickLoginToContinue);

		LevelManagerLogin.GetInstance().YKLogin();
        CloseClick();
	}
	
	public  void OnClick()
	{
        CloseClick();
	}
}

/// <summary>
/// 选择登录的类型 3种： 1）游客注册（没有这个账号的） 2）账号登录（已有账号） 3）渠道登录
/// </summary>
public class UIChooseLoginTypePanel : UIPanelCtrlBase
{
	public UIButton3 btnThirdPlatformLogin;
	
	public UIButton3 btnQuickLogin;
	public UIButton3 btnAccountLogin;

	public UIButton3 btnGoogleLogin;
    public UIButton3 btnFacebookLogin;
    public UIButton3 btnQQ;
    public UIButton3 btnWeixin;

    /// <summary>
    /// Caches the child named "logo (1)": the first read searches for it and later reads reuse it.
    /// </summary>
    private GameObject logoTextureObj;
    public GameObject logoTexture
    {
        get
        {
            if (logoTextureObj == null)
            {
                logoTextureObj = transform.Find("logo (1)").gameObject;
            }
            return logoTextureObj;
        }
    }

	protected override void _OnOpen(params object[] obj)
	{
		// Button sets: byindonesia shows quick, account, Facebook and Google login; netease hides
		// all five; any other platform, or no active platform, shows only quick login. QQ and
		// Weixin are hidden in every case.
		base._OnOpen (obj);
		//这个根据sdk来显示不同的界面..
		if (PlatformManager.activePlatform != null && PlatformManager.platformType == Platform.byindonesia)
		{
			this.btnQuickLogin.gameObject.SetActive(true);
			this.btnAccountLogin.gameObject.SetActive(true);
			this.btnFacebookLogin.gameObject.SetActive(true);
			this.btnGoogleLogin.gameObject.SetActive(true);
			this.btnThirdPlatformLogin.gameObject.SetActive(false);
		}
        else if (PlatformManager.activePlatform != null && PlatformManager.platformType == Platform.netease)
		{
			this.btnQuickLogin.gameObject.SetActive(false);
			this.btnAccountLogin.gameObject.SetActive(false);
			this.btnFacebookLogin.gameObject.SetActive(false);
			this.btnGoogleLogin.gameObject.SetActive(false);
			this.btnThirdPlatformLogin.gameObject.SetActive(false);
		}
		else
		{
			this.btnQuickLogin.gameObject.SetActive(true);
			this.btnAccountLogin.gameObject.SetActive(false);
			this.btnFacebookLogin.gameObject.SetActive(false);
			this.btnGoogleLogin.gameObject.SetActive(false);
			this.btnThirdPlatformLogin.gameObject.SetActive(false);
		}

        this.btnQQ.gameObject.SetActive(false);
        this.btnWeixin.gameObject.SetActive(false);

        // Runs on every open after the buttons are set, so account login begins without a click.
        AccountLogin();
	}

	public void AccountLogin()
	{
        LevelManagerLogin.GetInstance().AccountLogin();
        Main.GetInstance().SendMarkPointInfo(EmMarkPoint.ClickAccountLogin);
	}

	public void YKLogin()
	{
        // Only opens the guest notice and records the mark point; it does not call
        // LevelManagerLogin.YKLogin itself.
        UIPanelManagerGlobal.instance.OpenPanel("Global/GuestRegistNotice");
        Main.GetInstance().SendMarkPointInfo(EmMarkPoint.ClickQuickLogin);
	}
    
    public void FacebookLogin()
    {
		ForceInputCtrl.ShowForceInputPanel (true, StormLocalization.Get("Call_Platform_login"));
        FaceBookUtil.GetInstance().FaceBookLogin();
    }

	public void GoogleLogin()
	{
		ForceInputCtrl.ShowForceInputPanel (true, StormLocalization.Get("Call_Platform_login"));
		GooglePlayGameSDK.GoogleLogin ();
	}
}
