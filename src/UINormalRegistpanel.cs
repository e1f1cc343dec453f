/*
 * Register tab. It validates the account, the password, the inputPhoneNumber value and the
 * agreement toggle, and shows the first failing message. On success, it sends the values to
 * SetLoginState as a user registration.
 */
using UnityEngine;

public class UINormalRegistpanel : MonoBehaviour
{
    public UIInput inputAccount;
    public UIInput inputPassword;
    public UIInput inputPhoneNumber;
    public UIToggle toggleAgreenment;
    public UILabel lblErrorNotice;

    public static UINormalRegistpanel UiPhone;

    void Awake()
    {
        UiPhone = this;
    }

    public void OnOpenPanel()
    {
        // Opening clears any error left from an earlier attempt.
        gameObject.SetActive(true);
        lblErrorNotice.text = string.Empty;
    }

    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void OnOpenAgreenmentClicked()
    {
        // The agreement is shown by switching the login state to LS_USER_AGREENMENT.
        LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_USER_AGREENMENT);
    }

    public void OnClearAccountClicked()
    {
        inputAccount.value = string.Empty;
    }

    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }

    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }

    public void OnInputChange()
    {
        lblErrorNotice.text = string.Empty;
    }

    public void OnRegistClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_AccountRegist);
        string account = inputAccount.value;
        string password = inputPassword.value;
        string phoneNumber = inputPhoneNumber.value;

        // The account and password checks follow the login tab's rules in the same order.
        if (string.IsNullOrEmpty(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Account");
            return;
        }

        if (string.IsNullOrEmpty(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Password");
            return;
        }

        if (MUtils.GetCharactorCount(account) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Short");
            return;
        }

        if (MUtils.GetCharactorCount(account) > 12)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Long");
            return;
        }

        if (MUtils.GetCharactorCount(password) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Length_Short");
            return;
        }

        if (MUtils.GetCharactorCount(password) > 12)
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Length_Long");
            return;
        }

        if (MUtils.IsChinese(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Cannot_Chinese");
            return;
        }

        if (MUtils.IsChinese(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Cannot_Chinese");
            return;
        }

        // The value from inputPhoneNumber must pass the email-address check, and only after that
        // is the agreement toggle checked.
        if (!MUtils.IsEmailAddress(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Email");
            return;
        }

        // An unticked agreement blocks registration even when every field is valid.
        if (!toggleAgreenment.value)
        {
            lblErrorNotice.text = StormLocalization.Get("Read_Agreenmnet_First");
            return;
        }
        // The success mark point comes after the state change, so it counts only submissions that
        // passed every check.
        LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST, LoginCenterOpType.LOGIN_OP_USERREGISTER, account, password, phoneNumber);
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_AccountRegist_successSend);
    }
}
