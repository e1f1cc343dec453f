/*
 * Password-recovery form. It checks the account and the inputPhoneNumber value, shows the first
 * failing message in lblErrorNotice, and on success moves the login manager to LS_FIND_PASSWORD
 * with both values.
 */
using UnityEngine;

public class UIFindPasswordpanel : UIPanelCtrlBase
{
    public UIInput inputAccount;
    public UIInput inputPhoneNumber;
    public UILabel lblErrorNotice;

    public static UIFindPasswordpanel UiPhone;

    void Awake()
    {
        // UiPhone points at whichever instance woke last.
        UiPhone = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        lblErrorNotice.text = string.Empty;
    }

    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }

    public void OnClearAccountClicked()
    {
        inputAccount.value = string.Empty;
    }

    public void OnReturnLoginRegistClicked()
    {
        LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
    }

    public void OnGotoLoginPanelClicked()
    {
        LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
    }

    public void OnFindPasswordClicked()
    {
        string account = inputAccount.value;
        string phoneNumber = inputPhoneNumber.value;

        // Checks run in this order and stop at the first failure; MUtils.GetCharactorCount must
        // report an account length of 6 to 12.
        if (string.IsNullOrEmpty(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Account");
            return;
        }
        if (string.IsNullOrEmpty(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
            return;
        }
        if (MUtils.IsChinese(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Cannot_Chinese");
            return;
        }
        if(MUtils.GetCharactorCount(account) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Short");
            return;
        }
        if (MUtils.GetCharactorCount(account) > 12)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Long");
            return;
        }
		// The value from inputPhoneNumber must pass the email-address check.
		if (!MUtils.IsEmailAddress(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Email");
            return;
        }

        // The state change carries the find-password operation and both values; both return
        // buttons above go back to LS_NEW_LOGIN_REGIST instead.
        LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_FIND_PASSWORD, LoginCenterOpType.LOGIN_OP_FINDPWD, account, phoneNumber, string.Empty);
    }
}
