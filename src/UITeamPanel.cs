/*
 * Shows a scrolling credits list. Awake splits a localized string on '|' into one label per line.
 * Update then moves the shared root upward from half a screen below its start until all content
 * has passed, and then starts again. Holding a press speeds up the scroll. Three corner buttons
 * also count a click sequence; when it completes and the function is not switched off, a recharge
 * panel opens.
 */
using UnityEngine;

public class UITeamPanel : UIPanelCtrlBase
{

    /// <summary>
    /// 单行高，单位像素
    /// </summary>
    public const int LINE_HEIGHT = 45;
    /// <summary>
    /// 滚动速度，单位 像素/秒
    /// </summary>
    public const float SCROLL_SPEED = 100f;
    /// <summary>
    /// Current speed, switched every frame in Update between the default and 300 px/s while
    /// pressed.
    /// </summary>
    private float scrollSpeed = SCROLL_SPEED;
    /// <summary>
    /// 背景图
    /// </summary>
    public UITextureCtrl roleImage;
    /// <summary>
    /// 用于获取滚动边界
    /// </summary>
    public UIScrollView scrollView;
    /// <summary>
    /// 所有行的父级
    /// </summary>
    public Transform teamLabelRoot;
    /// <summary>
    /// 复制的行模板
    /// </summary>
    public GameObject teamGo;
    /// <summary>
    /// 半个屏幕的显示高度
    /// </summary>
    float halfScreenHeight;
    /// <summary>
    /// True on the first frame and after each wrap; it tells Update to put the root back at the
    /// start position.
    /// </summary>
    private bool isStart = true;
    /// <summary>
    /// 是否按下
    /// </summary>
    private bool isPressing = false;
    public UIEventListener btnLeftTop;
    public UIEventListener btnLeftDown;
    public UIEventListener btnRightDown;

    private int clickA = 0;
    private int clickB = 0;
    private int clickC = 0;

    void Awake()
    {
        if (roleImage != null)
            roleImage.SetTexture(9000046);
        halfScreenHeight = UIRoot.list[0].activeHeight * 0.5f;
        CreateTeamLabels();
        InitRechargeTempBtn();
    }
    void InitRechargeTempBtn()
    {
        btnLeftTop.onClick = OnBtnLeftTopPress;
        btnLeftDown.onClick = OnBtnLeftDownPress;
        btnRightDown.onClick = OnBtnRightDownPress;
    }
    void OnBtnLeftTopPress(GameObject go)
    {
        clickA++;
    }
    void OnBtnLeftDownPress(GameObject go)
    {
        // Clicks count only in order: B counts while A is exactly 1, and C counts while B is
        // exactly 2. So A once, B twice, then C three times completes it, while a second A click
        // stops B and C from counting until close resets everything.
        if (clickA == 1)
            clickB++;
    }
    void OnBtnRightDownPress(GameObject go)
    {
        if (clickB == 2)
            clickC++;

        // The check runs on each bottom-right click, so the third counted C click opens the panel
        // and resets all three counters.
        if (clickA == 1 && clickB == 2 && clickC == 3 && !FunctionOpenMgr.CheckFunctionOffByGM(20000))
        {
            clickA = clickB = clickC = 0;
            UIPanelManagerLocal.instance.OpenPanel("City/UITempRechargePanel");
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        clickA = clickB = clickC = 0;
    }
    /// <summary>
    /// 动态创建职员名单
    /// </summary>
    public void CreateTeamLabels()
    {
        char[] sperators = { '|' };
        string strAll = StormLocalization.Get("Production_Team_List");
        string[] strArray = strAll.Split(sperators);
        Vector3 nextPos = teamGo.transform.localPosition;
        GameObject tempGo;
        for (int i = 0; i < strArray.Length; i++)
        {
            if (i == 0)
            {
                tempGo = teamGo;
            }
            else
            {
                tempGo = GameObject.Instantiate(teamGo);
                tempGo.transform.parent = teamLabelRoot;
                tempGo.transform.localScale = Vector3.one;
                nextPos.y -= LINE_HEIGHT;
                tempGo.transform.localPosition = nextPos;
            }
            tempGo.name = "Line " + i;
            UILabel labelTemp = tempGo.GetComponent<UILabel>();
            labelTemp.text = strArray[i];
        }

        // Resetting the root puts the lines back at their layout position; Update then moves it to
        // the start point on its first frame.
        teamLabelRoot.localPosition = Vector3.zero;
    }
    ///如果按下则加速
    void OnPress(bool pressed)
    {
        isPressing = pressed;
    }
    void Update()
    {
        scrollSpeed = isPressing ? 300 : SCROLL_SPEED;
        Vector3 pos = teamLabelRoot.localPosition;
        if (isStart)
        {
            isStart = false;
            pos.y = -halfScreenHeight;
        }
        else
        {
            float delatTime = Time.deltaTime;
            // Clamping frame time to 0.1 s keeps a long hitch from jumping the list far ahead: at
            // normal speed one frame moves it at most 10 px.
            if (delatTime > 0.1f)
            {
                delatTime = 0.1f;
            }
            // The scroll wraps once the root has risen past the content height plus half a screen,
            // which takes the last line off screen before restarting.
            pos.y += scrollSpeed * delatTime;

            //超过半个屏幕就重头播放
            if (pos.y > scrollView.bounds.size.y + halfScreenHeight)
            {
                isStart = true;
            }

        }
        teamLabelRoot.localPosition = pos;
    }
}
