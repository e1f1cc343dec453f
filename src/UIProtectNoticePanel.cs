/*
 * Offers a back action that returns to the registration or login-type state depending on
 * Config.useNewLoginUI, and a continue action that clears the protect-notice flag before starting
 * guest login.
 */
using UnityEngine;

public class UIProtectNoticePanel : UIPanelCtrlBase {

	public UIProtectNoticePanel()
	{
	
	}
	
	public void Back()
	{
		if (Config.useNewLoginUI)
		{
			LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
		}
		else
		{
			LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
		}		
	}
	
	public void ContinueExperience()
	{
		LevelManagerLogin.IsShowProtectNotice = false;
		LevelManagerLogin.GetInstance().YKLogin();
	}
}
