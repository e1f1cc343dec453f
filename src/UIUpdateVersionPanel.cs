/*
 * A notice dialog with text and one or two buttons that persists across scene loads. Awake
 * registers the instance, hides it, and wires the buttons to Sure and Cancel. ShowNotice fills the
 * text and layout and stores a target object with message names, and SetClickFunc adds delegates.
 * Each button sends its message and calls its delegate, and _OnClose clears the names and
 * delegates but leaves the target object.
 */
using UnityEngine;

/// <summary>
/// 用来显示弹出文本信息
/// </summary>
public class UIUpdateVersionPanel : UIPanelCtrlBase
{
	/// <summary>
	/// 当前实例化的UIUpdateVersionPanel
	/// </summary>
	static private UIUpdateVersionPanel       instance;

	/// <summary>
	/// 当前显示公告提示的LogText文本控件
	/// </summary>
	public UILabel                    logText;
    public UIButton                   OKBtn;
    public UILabel                    OKBtnLabel;
    public UIButton                   CancelBtn;
    public UILabel                    CancelBtnLabel;
    public UIScrollView               scrollviewTexture;

	private GameObject HandleOppObj = null;
    private string                    sureFunName;        //确认响应函数名
    private string                    cancelFunName;      //取消响应函数名
    private handlefunc okFunc;
    private handlefunc cancelfunc;

	public delegate void handlefunc();

	static public UIUpdateVersionPanel GetInstance()
	{
		return instance;
	}
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		instance = this;
		instance.gameObject.SetActive(false);
		OKBtn.AddHandleFunction(gameObject, "Sure");
		CancelBtn.AddHandleFunction(gameObject,"Cancel");
		
	}
	
	public void Sure()
	{
        // The handlers are copied before closing because _OnClose clears the names and delegates,
        // so the OK actions run after the dialog has closed.
        var tmpHandleObj = HandleOppObj;
        var tmpSureFunName = sureFunName;
        var tmpOkFunc = okFunc;

        CloseClick();

        if (tmpHandleObj != null && !string.IsNullOrEmpty(tmpSureFunName))
        {
            tmpHandleObj.SendMessage(tmpSureFunName);
        }        

        if (tmpOkFunc != null)
        {
            tmpOkFunc();
        }        
	}
	
	public void Cancel()
	{
        // Cancel runs its handlers before CloseClick, while the fields are still set.
        if (HandleOppObj != null && !string.IsNullOrEmpty(cancelFunName))
        {
            HandleOppObj.SendMessage(cancelFunName);
        }

        if (cancelfunc != null)
        {
            cancelfunc();
        }

        CloseClick();
	}
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // Four arguments give default button labels; five also set the OK label, six both labels.
        // obj must not be null.
        if (obj.Length < 5)
        {
            ShowNotice((string)obj[0], (GameObject)obj[1], (string)obj[2], (string)obj[3]);
        }
        else
        {
            ShowNotice((string)obj[0], (GameObject)obj[1], (string)obj[2], (string)obj[3], (string)obj[4], obj.Length > 5 ? (string)obj[5] : "");
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        this.okFunc = null;
        this.cancelfunc = null;

        this.sureFunName = null;
        this.cancelFunName = null;
    }

	/// <summary>
	/// 显示公告提示
	/// </summary>
	/// <param name="info"></param>
    public void ShowNotice(string info, GameObject HandleObj, string OkFuncName, string CancelFuncName, string oKButtonLabelText = "", string cancelButtonText = "")
	{
		gameObject.SetActive (true);
        this.CancelBtn.gameObject.SetActive(true);
		this.HandleOppObj = HandleObj;
        logText.text = info;
        // Scrolls back to the top for the new text.
        scrollviewTexture.ResetPosition();
        // Only an exactly empty cancel name gives the single-button layout; a null name still
        // shows both buttons.
        if (CancelFuncName == string.Empty)
        {
            SetType(ENoticPanelType.SingleBtn);
        }
        else
        {
            SetType(ENoticPanelType.DoubleBtn);
        }
        this.sureFunName = OkFuncName;
        this.cancelFunName = CancelFuncName;
        // A null or empty label falls back to the localized general OK or Cancel text.
        OKBtnLabel.text = string.IsNullOrEmpty(oKButtonLabelText) ? StormLocalization.GetGULK("Id_General_Ok") : oKButtonLabelText;
        CancelBtnLabel.text = string.IsNullOrEmpty(cancelButtonText) ? StormLocalization.GetGULK("Id_General_Cancel") : cancelButtonText;
	}
	public void SetClickFunc(handlefunc okfunc,handlefunc cancelfunc)
    {
        this.okFunc = okfunc;
        this.cancelfunc = cancelfunc;
    }

    private void SetType(ENoticPanelType p_type)
    {
        if (p_type == ENoticPanelType.SingleBtn)
        {
            // With one button, OK is centered at (0, -160). With two, Cancel sits at x -200 and OK
            // at x 200.
            OKBtn.transform.localPosition = new Vector3(0, -160, 0);
            this.CancelBtn.gameObject.SetActive(false);
        }
        else if (p_type == ENoticPanelType.DoubleBtn)
        {
            this.CancelBtn.gameObject.SetActive(true);
            this.CancelBtn.transform.localPosition = new Vector3(-200, -160, 0);
            this.OKBtn.transform.localPosition = new Vector3(200, -160, 0);
        }
    }
}
