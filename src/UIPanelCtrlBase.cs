/*
 * Base component for a UI panel whose manager (uimgr) drives its lifecycle. Opening activates the
 * object, sets depth and calls _OnOpen, then runs the show path (black background, _OnResume,
 * money bar, animation, guide points). Hiding reverses the show path and calls _OnPause, and
 * closing hides and then calls _OnClose, optionally removing the panel from the manager. A close
 * button goes through CloseClick, which can play a short scale-down on closeAnim before asking
 * uimgr to close the panel by _panelID. Subclasses hook in by overriding the underscore methods
 * and ClearLogicRef.
 */
using UnityEngine;

public class UIPanelCtrlBase : MonoBehaviour
{
    [HideInInspector]
    public string _panelID;

    [HideInInspector]
    public int _nLayer = 1;
    public bool isFullscreen = false;
    public bool useBlackBg = false;

    public bool showMoney = false;
    public EItemType moneyType;

    public Transform closeAnim;
    public UISprite blackBackground;

    [HideInInspector]
    public UIPanelManagerBase uimgr;

    public GuideMountPointCtrl[] guideMountPointArray;

    [HideInInspector]
    public bool isUIActive
    {
        get
        {
            return MUtils.IsActive(transform);
        }
    }

    private bool isCloseAnimPlaying = false;

    /// <summary>
    /// Cached on first access; if the component is missing the lookup repeats on each access.
    /// </summary>
    private UIPanel _panel;
    private UIAnimManager _animMgr;

    public UIPanel panel
    {
        get
        {
            if (_panel == null)
            {
                _panel = GetComponent<UIPanel>();
            }
            return _panel;
        }
    }

    public UIAnimManager animMgr
    {
        get
        {
            if (_animMgr == null)
            {
                _animMgr = GetComponent<UIAnimManager>();
            }
            return _animMgr;
        }
    }

    void Awake()
    {
        if (blackBackground != null)
        {
            // Oversized so the dim sprite covers the screen around the panel.
            blackBackground.width = 3000;
            blackBackground.height = 2000;
        }
    }

    /// <summary>
    /// 防止重複掛UIPanelCtrlBase的類上去
    /// </summary>
    void OnDrawGizmos()
    {
        // Runs in the editor while gizmos draw, so duplicate controllers are reported and depth is
        // kept at _nLayer * 10 without entering play mode.
        UIPanelCtrlBase[] panels = gameObject.GetComponents<UIPanelCtrlBase>();

        if (panels.Length > 1)
            Debug.LogError(string.Format("there is {0} UIPanelCtrlBase inherted class on gameobject [{1}]", panels.Length, gameObject.name));

        panel.depth = _nLayer * 10;
    }

    /// <summary>
    /// close按鈕的點擊事件
    /// </summary>
    public virtual void CloseClick()
    {
        if (closeAnim != null)
        {
            // Guards against starting a second close animation from repeated clicks while one
            // runs.
            if (!isCloseAnimPlaying)
            {
                isCloseAnimPlaying = true;

                // Scales closeAnim from one to zero over 0.2 seconds, then calls ClosePanel as the
                // completion callback.
                UIAnimCenter.StartAnim(
                    GetInstanceID(),
                    closeAnim,
                    Vector3.one, Vector3.zero,
                    CurveMethod.Scale_Linear,
                    0.2f,
                    ClosePanel
                );
            }
        }
        else
        {
            ClosePanel();
        }
    }

    /// <summary>
    /// The same, as a click handler that is handed the clicked object.
    /// </summary>
    public void CloseClick(GameObject go)
    {
        CloseClick();
    }

    void ClosePanel()
    {
        uimgr.ClosePanel(_panelID);
        if (closeAnim != null)
        {
            // Restores the scale the animation shrank to zero, so the panel looks right when it is
            // shown again.
            closeAnim.localScale = Vector3.one;
            isCloseAnimPlaying = false;

            if (useBlackBg)
            {
                UIBlackPanel.Hide();
            }
        }

        // Lets red-point listeners react to this panel closing.
        SendPanelCloseMsgToRedPointManager();
        
    }

    #region model control
    /// <summary>
    /// Runs the hide and close hooks and clears references without deactivating the object or
    /// calling the manager.
    /// </summary>
    public void Release()
    {
        CheckHideMoney();
        OnFastHide();
        _OnPause();
        _OnClose();
        ClearLogicRef();
    }

    /// <summary>
    /// 打開panel
    /// </summary>
    /// <param name="obj"></param>
    public void OpenPanelFromManager(params object[] obj)
    {
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }

        UIPanel panel = gameObject.GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.depth = _nLayer * 10;
        }

        // Opened at frame 100, a close at frame 103 or earlier logs the warning in
        // ClosePanelFromManager.
        closeWarningFrameCount = Time.frameCount + CLOSE_WARNING_FRAME_COUNT;
        MUtils.SetActive(transform, true);
        // _OnOpen runs before the show path, so subclasses can set up state before _OnResume.
        _OnOpen(obj);
        ShowPanelFromManager();
    }

    /// <summary>
    /// 實際UI執行show作業
    /// </summary>
    public void ShowPanelFromManager()
    {
        if (useBlackBg)
        {
            UIBlackPanel.Show(panel);
        }
        

        MUtils.SetActive(transform, true);
        _OnResume();
        CheckShowMoney();
        if (animMgr != null)
        {
            animMgr.Play();
        }
        OnFastShow();
    }

    const int CLOSE_WARNING_FRAME_COUNT = 3;
    int closeWarningFrameCount = 0;
    /// <summary>
    /// 關閉Panel
    /// </summary>
    /// <param name="isDestroy"></param>
    public void ClosePanelFromManager(bool isDestroy = false)
    {

        // Compares against the frame stamp taken in OpenPanelFromManager.
        if (closeWarningFrameCount >= Time.frameCount)
        {
            Debug.LogWarning("Close panel too fast since opening panel: " + _panelID);
        }

        HidePanelFromManager();
        // Hiding comes first, so _OnPause always runs before _OnClose.
        _OnClose();

        if (isDestroy)
        {
            ClearLogicRef();
            uimgr.RemovePanelFromMap(this);
            // Unloads assets no longer referenced once the panel has been dropped from the
            // manager.
            Resources.UnloadUnusedAssets();
        }
    }

    public void HidePanelFromManager()
    {
        if (useBlackBg)
        {
            UIBlackPanel.Hide();
        }

        MUtils.SetActive(transform, false);
        CheckHideMoney();
        OnFastHide();
        _OnPause();
    }

    void CheckShowMoney()
    {
        if (showMoney)
        {
            UIMoneyPanel.ShowMoney(this, moneyType);
        }
    }

    void CheckHideMoney()
    {
        if (showMoney)
        {
            UIMoneyPanel.HideMoney();
        }
    }

    #endregion

    #region guid system

    public void OnFastHide()
    {
        if (this.guideMountPointArray != null)
        {
            // Each non-null mount point is notified; a null entry is logged and the loop goes on.
            foreach (var mountPoint in this.guideMountPointArray)
            {
                if (mountPoint != null)
                {
                    mountPoint.OnFastHide();
                }
                else
                {
                    Debug.LogError("NUll in guideMountPointArray");
                }
            }
        }
    }

    public void OnFastShow()
    {
        if (this.guideMountPointArray != null)
        {
            foreach (var mountPoint in this.guideMountPointArray)
            {
                if (mountPoint != null)
                {
                    mountPoint.OnFastShow();
                }
                else
                {
                    Debug.LogError("NUll in guideMountPointArray");
                }
            }
        }
    }

    #endregion

    #region rewrite method
    protected virtual void _OnOpen(params object[] obj)
    {
        // If the panel is reopened while the close animation runs, the animation is reset and the
        // guard flag cleared so it can close again.
        if (isCloseAnimPlaying)
        {
            isCloseAnimPlaying = false;
            UIAnimCenter.ResetAnim(GetInstanceID());
        }
    }

    protected virtual void _OnResume()
    {
    }

    protected virtual void _OnPause()
    {
    }

    protected virtual void _OnClose()
    {
    }

    protected virtual void OnFinished()
    {
    }

    public virtual void ClearLogicRef()
    {

    }
    #endregion

    /// <summary>
    /// The delegate is called only when someone has subscribed.
    /// </summary>
    protected virtual void SendPanelCloseMsgToRedPointManager()
    {
        if (RedPointManager.panelCloseDelegate != null)
        {
            RedPointManager.panelCloseDelegate(_panelID);
        }

    }
}
