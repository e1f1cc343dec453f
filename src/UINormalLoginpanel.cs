/*
 * Login tab. On opening, it collapses the account drop-down and prefills the account and password
 * from LevelManagerLogin. On login, it validates both fields before passing them to SetLoginState
 * as a normal login; the register button switches the parent tab.
 */
using UnityEngine;

public class UINormalLoginpanel : MonoBehaviour
{
    public UIDropDownChooseList popupListAccount;
    public UIInput inputPassword;
    public UILabel lblErrorNotice;

    public static UINormalLoginpanel UiPhone;

    public UILoginAndRegistpanel parentPanel;

    void Awake()
    {
        UiPhone = this;
    }

    public void OnOpenPanel(UILoginAndRegistpanel LRPanel)
    {
        parentPanel = LRPanel;
        // An expanded account list is closed so the tab starts collapsed.
        if (popupListAccount.ArrowDirectionStatus == EmArrowStatus.Up)
        {
            popupListAccount.OnArrowUpClicked();
        }

        // The stored loginAccount is used unless isYKLogin is set or the value is empty; otherwise
        // the last saved account fills the field.
        if(!LevelManagerLogin.isYKLogin && !string.IsNullOrEmpty(LevelManagerLogin.loginAccount))
        {
            popupListAccount.inputAccount.value = LevelManagerLogin.loginAccount;
        }
        else
        {
            popupListAccount.inputAccount.value = LevelManagerLogin.GetLastAccount();
        }

        // The stored password is filled in only when the field holds that same account, so a
        // password never appears beside another account.
        if (!string.IsNullOrEmpty(LevelManagerLogin.loginPassword) && popupListAccount.inputAccount.value == LevelManagerLogin.loginAccount)
        {
            inputPassword.value = LevelManagerLogin.loginPassword;
        }
        else
        {
            inputPassword.value = string.Empty;
        }
        
        lblErrorNotice.text = string.Empty;

        gameObject.SetActive(true);
    }

    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void OnClearAccountClicked()
    {
        popupListAccount.inputAccount.value = string.Empty;
    }

    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }

    /// <summary>
    /// Any edit clears the previous error message.
    /// </summary>
    public void OnInputChange()
    {
        lblErrorNotice.text = string.Empty;
    }

    public void OnLoginClicked()
    {
        // This mark point is sent on every click; the second one is sent only after validation
        // passes and the state is set.
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_Login);
        string account = popupListAccount.inputAccount.value;
        string password = inputPassword.value;

        // Checks stop at the first failure: empty fields first, then lengths of 6 to 12 by
        // MUtils.GetCharactorCount for account and password, then Chinese characters in either.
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

        LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST, LoginCenterOpType.LOGIN_OP_NORMALOGIN, account, password);
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_Login_successSend);
    }

    public void OnRegistClicked()
    {
        // Tab 1 is the normal register tab; the button does nothing before OnOpenPanel has set
        // parentPanel.
        if (parentPanel != null)
            parentPanel.uiTab.SelectTab(1);
    }

    public void OnForgetPasswordClicked()
    {
        LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_FIND_PASSWORD);
    }
}
