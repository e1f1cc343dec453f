/*
 * Handles the phone registration form. It validates the phone number, password, verification code
 * and agreement in a fixed order, shows the first failure in one error label, and on success hands
 * the values to LevelManagerLogin as a registration state. Requesting a code sends the phone
 * number the same way, and PhonAuthen_Succ starts a 60-second lockout of the send button. The
 * countdown runs in Update while the panel is visible, and the time spent hidden is subtracted on
 * reopen using realtimeSinceStartup.
 */
using UnityEngine;
using static Config;

public class UIPhoneRegistpanel : MonoBehaviour
{
	public UIInput inputPhoneNumber;
	public UIInput inputPassword;
	public UIInput inputVarifyCode;
	public UIToggle toggleAgreenment;
	public UIButton btnSendMsg;
	public UILabel lblSendMsg;
	public UILabel lblErrorNotice;
	private float lastOpenTime;
	private float showTime;

	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static UIPhoneRegistpanel UiPhone;

	void Awake()
	{
		UiPhone = this;
	}

	void Update()
	{
		if (gameObject.activeInHierarchy)
		{
			// Counts down only while active. The label shows whole seconds, truncated, so 59.7
			// displays as 59s, and the button is reset once the count reaches zero.
			if (showTime > 0)
			{
				showTime -= Time.deltaTime;
				if (showTime <= 0)
				{
					ResetSendVarifyCodeButton();
				}
				else
				{
					lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsgAgain") + "\n(" + ((int)showTime).ToString() + "s)";
				}
			}
		}
	}

	public void OnOpenAgreenmentClicked()
	{
		LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_USER_AGREENMENT);
	}

	public void OnClearPhoneNumberClicked()
	{
		this.inputPhoneNumber.value = string.Empty;
	}

	public void OnClearPasswordClicked()
	{
		this.inputPassword.value = string.Empty;
	}

	public void OnClearVarifyCodeClicked()
	{
		this.inputVarifyCode.value = string.Empty;
	}

	public void OnInputChange()
	{
		this.lblErrorNotice.text = string.Empty;
	}

	public void OnOpenPanel()
	{
		// The time since the last close is taken off the remaining countdown. Closing with 50 s
		// left and reopening 30 s later leaves 20 s; reopening 60 s later goes below zero, so the
		// count is zeroed and the button re-enabled.
		showTime -= (Time.realtimeSinceStartup - lastOpenTime);
		if (showTime <= 0)
		{
			showTime = 0;
			this.btnSendMsg.isEnabled = true;
            this.lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsg");
		}
		lastOpenTime = Time.realtimeSinceStartup;

		this.lblErrorNotice.text = string.Empty;
		gameObject.SetActive(true);
	}

	public void OnClosePanel()
	{
        // Recording the close time lets OnOpenPanel subtract the hidden time, since Update does
        // not count down while the panel is hidden.
        lastOpenTime = Time.realtimeSinceStartup;
		gameObject.SetActive(false);
	}

	public void OnRegistClicked()
	{
        Main.GetInstance().SendMarkPointInfo(EmMarkPoint.ClickAccountUI_PhoneRegist);

		string phoneNumber = this.inputPhoneNumber.value;
		string varifyCode = this.inputVarifyCode.value;
		string password = this.inputPassword.value;

		if (string.IsNullOrEmpty(phoneNumber))
		{
            this.lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
			return;
		}
		if (string.IsNullOrEmpty(varifyCode))
		{
            this.lblErrorNotice.text = StormLocalization.Get("Enter_VarifyCode");
			return;
		}
		if (string.IsNullOrEmpty(password))
		{
            this.lblErrorNotice.text = StormLocalization.Get("Enter_Password");
			return;
		}
		// The number is checked with IsNumber, so any value that fails that check is
		// rejected here. The error shown is the "correct telephone" text.
		if (!MUtils.IsNumber(phoneNumber))
		{
            this.lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
			return;
		}
        // The password length from GetCharactorCount must be between 6 and 12 inclusive.
        if (MUtils.GetCharactorCount(password) < 6)
        {
            this.lblErrorNotice.text = StormLocalization.Get("Password_Length_Short");
            return;
        }
        if (MUtils.GetCharactorCount(password) > 12)
        {
            this.lblErrorNotice.text = StormLocalization.Get("Password_Length_Long");
            return;
        }
        if (MUtils.IsChinese(password))
        {
            this.lblErrorNotice.text = StormLocalization.Get("Password_Cannot_Chinese");
            return;
        }
        // The agreement check is skipped when no toggle is assigned.
        if (toggleAgreenment != null && !toggleAgreenment.value)
        {
            this.lblErrorNotice.text = StormLocalization.Get("Read_Agreenmnet_First");
            return;
        }
		if (!MUtils.IsNumber(varifyCode))
		{
            this.lblErrorNotice.text = StormLocalization.Get("Enter_Correct_VarifyCode");
			return;
		}

        LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST, LoginCenterOpType.LOGIN_OP_PHONEREGISTER, phoneNumber, password, varifyCode);

        Main.GetInstance().SendMarkPointInfo(EmMarkPoint.ClickAccountUI_PhoneRegist_successSend);
    }

	public void OnSendVarifyCodeClicked()
	{
		string phoneNumber = this.inputPhoneNumber.value;

		if (string.IsNullOrEmpty(phoneNumber))
		{
            this.lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
			return;
		}
		if (!MUtils.IsNumber(phoneNumber))
		{
            this.lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
			return;
		}

		LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_NEW_REGIST, LoginCenterOpType.LOING_OP_GETPHONECODE, phoneNumber);
	}

	public void PhonAuthen_Succ()
	{
		// The button is disabled here, but the label is left to Update, which rewrites it with the
		// remaining seconds on the next active frame.
		showTime = 60;
		btnSendMsg.isEnabled = false;
	}

	public void ResetSendVarifyCodeButton()
	{
		showTime = 0;
		btnSendMsg.isEnabled = true;
        lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsg");
	}
}
