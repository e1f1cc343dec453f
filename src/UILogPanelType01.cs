/*
 * Awake binds both buttons to Sure and Cancel. ShowNotice sets the text, the one- or two-button
 * layout, the SendMessage names and the button labels, and SetClickFunc adds delegates. On either
 * click the stored targets are copied, the dialog is closed, and the copies are called. Sure also
 * saves the checkbox state for the recruit panel key when the checkbox was shown.
 */
using UnityEngine;

/// <summary>
/// Yes/no dialog that clears its SendMessage names and/or delegates and closes the global log panel,
/// then calls back with them.
/// </summary>
public class UILogPanelType01 : MonoBehaviour
{
    public UILabel logText;

    public UIButton3 OKBtn;
    public UILabel OKBtnLabel;
    public UIButton3 CancelBtn;
    public UILabel CancelBtnLabel;

    /// <summary>
    /// 判断是否为勾选的提示框
    /// </summary>
    public UIToggle tipBtn;

    GameObject HandleOppObj;
    string sureFunName;
    string cancelFunName;

    System.Action okFunc;
    System.Action cancelfunc;

    bool tipBtnIsShow;
    string tipBtnType;

    // Use this for initialization
    void Awake()
    {
        // The strings name the Sure and Cancel methods below, so they have to change together with
        // those names.
        OKBtn.AddHandleFunction(gameObject, "Sure");
        CancelBtn.AddHandleFunction(gameObject, "Cancel");
    }

    public void Sure()
    {
        // Copies are taken first so the callbacks still run with the values they had when the
        // click arrived; the dialog closes before they run, so one they open stays open.
        GameObject handleObj = HandleOppObj;
        string sureFunName = this.sureFunName;
        System.Action okfunc = this.okFunc;
        CloseUILogPanel();

        if (handleObj != null && !string.IsNullOrEmpty(sureFunName))
        {
            handleObj.SendMessage(sureFunName);
        }

        if (okfunc != null)
        {
            okfunc();
        }

        // tipBtnIsShow and tipBtnType are not cleared by CloseUILogPanel, so they still hold the
        // values from SetTipBtn here.
        if (tipBtn != null && tipBtnIsShow && tipBtnType == "City/RecruitUIpanel")
        {
            RecruitDataCenter.tenTimesTipIsClose = tipBtn.value;
        }
    }

    public void Cancel() {
        GameObject handleObj = HandleOppObj;
        string cancelFunName = this.cancelFunName;
        System.Action cancelfunc = this.cancelfunc;
        // The same copy-before-close order as Sure applies, so the cancel callbacks survive the
        // field reset.
        CloseUILogPanel();

        if (handleObj != null && !string.IsNullOrEmpty(cancelFunName)) {
            handleObj.SendMessage(cancelFunName);
        }

        if (cancelfunc != null) {
            cancelfunc();
        }
    }

    public void ShowNotice(string info, GameObject HandleObj, string OkFuncName, string CancelFuncName, string oKButtonLabelText = "", string cancelButtonText = "") {
        gameObject.SetActive(true);
        // The cancel button is shown again first because an earlier single-button use may have
        // hidden it. SetType hides it again when needed.
        CancelBtn.gameObject.SetActive(true);

        HandleOppObj = HandleObj;
        logText.text = StormLocalization.Get(info);
        // Only an exact empty string gives one button; a null cancel name still produces the
        // two-button layout.
        if (CancelFuncName == string.Empty)
        {
            SetType(ENoticPanelType.SingleBtn);
        }
        else {
            SetType(ENoticPanelType.DoubleBtn);
        }
        // okFunc and cancelfunc are left untouched here. They are set only by SetClickFunc and
        // cleared on close.
        this.sureFunName = OkFuncName;
        this.cancelFunName = CancelFuncName;
        OKBtnLabel.text = string.IsNullOrEmpty(oKButtonLabelText) ? StormLocalization.GetGULK("Id_General_Ok") : oKButtonLabelText;
        CancelBtnLabel.text = string.IsNullOrEmpty(cancelButtonText) ? StormLocalization.GetGULK("Id_General_Cancel") : cancelButtonText;
    
    }

    public void SetClickFunc(System.Action okfunc, System.Action cancelfunc) {
        this.okFunc = okfunc;
        this.cancelfunc = cancelfunc;
    }

    public void SetTipBtn(bool isShow, string isTipBtnType)
    {
        tipBtnIsShow = isShow;
        tipBtnType = isTipBtnType;
        tipBtn.gameObject.SetActive(tipBtnIsShow);
    }

    void SetType(ENoticPanelType p_type) {
        if (p_type == ENoticPanelType.SingleBtn)
        {
            OKBtn.transform.localPosition = new Vector3(0, OKBtn.transform.localPosition.y, 0);
            CancelBtn.gameObject.SetActive(false);
        } 
        else if (p_type == ENoticPanelType.DoubleBtn) {
            CancelBtn.gameObject.SetActive(true);
            // The two-button layout places Cancel at x -171 and OK at x 171, both at OK's current
            // y.
            CancelBtn.transform.localPosition = new Vector3(-171, OKBtn.transform.localPosition.y, 0);
            OKBtn.transform.localPosition = new Vector3(171, OKBtn.transform.localPosition.y, 0);
        
        }
    }

    void CloseUILogPanel()
    {
        // The targets are emptied on every close, so a later open without new callbacks fires
        // nothing stale.
        okFunc = null;
        cancelfunc = null;
        sureFunName = null;
        cancelFunName = null;
        UIPanelManagerGlobal.instance.ClosePanel("Global/UILogPanel", false);
    }
    public delegate void handlefunc();
}
