/*
 * Pans and zooms the level-map camera over a horizontal strip of chapter maps laid side by side.
 * Update runs one mode per frame, in a fixed priority order: focus-in animation, focus-out
 * animation, edge docking, drag inertia, and otherwise click detection plus screen-size checks.
 * Every camera move goes through SetCameraPos. It clamps the view rectangle to the current map or
 * to the whole strip, and asks UIFbLevelPanel to change chapter when the view reaches a neighbour
 * map. Init and SetMapView size these bounds from mapViewSize, which is set by screen adaptation.
 * The drag handlers only forward events to evtReceiver.
 */
using UnityEngine;

/// <summary>
/// 关卡地图镜头。用于缩放及位置控制。
/// </summary>
public class FbLevelMapCameraControl : MonoBehaviour {

    /// <summary>
    /// Upper bound, in accumulated seconds, on drag inertia.
    /// </summary>
    const float DRAG_INERTIA_TIME = 0.5f;       // 拖动惯性时间，惯性时间也不进行操作

    /// <summary>
    /// These two factors are reciprocals (2.41421 × 0.41421 ≈ 1). One turns a view half-height into
    /// camera distance, and the other turns a distance back into a half-height.
    /// </summary>
    const float DIST_TO_VIEW_HEIGHT = 2.41421f;
    const float VIEW_HEIGHT_TO_DIST = 0.41421f;

    public const float SLIDE_TIME_THRESHOLD = 0.3f;         // 触屏最长滑动时间(单位：秒)
    public const float SLIDE_ANGLE_THRESHOLD = 0.9f;        // 触屏最小滑动角幅度

    /// <summary>
    /// Fraction of the default distance that the camera ends at when focused. With 0.8, z reaches
    /// 80% of cameraDefaultPos.z once focusCurve reaches 1.
    /// </summary>
    public float nearFocus = 0.8f;              // 地图拉近时缩放比率
    public Vector2 mapSize;                     // 当前关卡地图的尺寸（目前使用世界单位）。
    public Transform myCamera;                  // 当前地图镜头
    public AnimationCurve moveCurve;
    public AnimationCurve focusCurve;
    public float moveTime = 1f;
    public float focusTime = 1f;
    public float cancelFocusTime = 1f;
    public float dockTime = 1f;

    private float lastScreenWidth;              // 上一次屏幕尺寸
    private float lastScreenHeight;

    /// <summary>
    /// Set by AdaptToScreen. Its z is the unzoomed distance that the focus animations scale.
    /// </summary>
    private Vector3 cameraDefaultPos;           // 镜头默认位置

    // 视点拉近
    private bool isFocusTo;
    // 取消视点拉近
    private bool isCancelFocus;

    private Vector3 startPos;                   // 动画过程中的起始坐标和移动向量
    private Vector3 moveDelta;

    // 是否处于贴边对齐动画中
    private bool isDockingEdge;

    /// <summary>
    /// Shared clock for the animated modes. FocusTo and CancelFocus reset it to zero.
    /// </summary>
    private float timer;

    public Vector2 mapViewSize;                    // 地图显示尺寸
    /// <summary>
    /// Spans all chapters, starting from the first map's left edge. SetCameraPos uses it when not
    /// clamping to the current map.
    /// </summary>
    private Rect totalMapViewRect;                  // 所有地图总显示面积。
    public Rect curMapViewRect;                     // 当前地图显示面积
    /// <summary>
    /// A width of 0 marks a missing neighbour. SetCameraPos only reacts when the width is greater
    /// than 1.
    /// </summary>
    public Rect leftMapViewRect;                    // 左侧相邻地图显示面积
    public Rect rightMapViewRect;                   // 右侧相邻地图显示面积
    private Rect curCameraViewRect;                 // 当前镜头显示范围

    private Vector3 dragStartPos;                   // 拖动开始坐标
    private Vector2 dragDir;                        // 拖动方向初始值
    private bool isDragInertia;                     // 是否为惯性移动
    private float dragInertiaTime;                  // 惯性持续时间
    private float dragStartTime;                    // 拖动开始时间

    private VoidDelegate moveToFocusEndCallback;    // 移动到聚焦点后回调
    private VoidDelegate cancelFocusEndCallback;    // 取消聚焦点后回调
    /// <summary>
    /// Blocks FocusTo until a CancelFocus completes.
    /// </summary>
    private bool hasFocused;                        // 是否已聚焦
    private bool enableDrag;

    /// <summary>
    /// The background object under the pointer at press. A release over the same object counts as a
    /// click, and the drag handlers clear it.
    /// </summary>
    private GameObject pressObj;                    // 按下对象
    private bool hasAdaptToScreen;                  // 是否已经执行过屏幕尺寸适配

    public GameObject evtReceiver;                  // 拖动事件接收对象

    void Start()
    {

    }
	// Update is called once per frame
	void Update () {
        // The modes are exclusive and checked in this order. Clicks and screen-size changes are
        // handled only while no animation or inertia is running.
        if (isFocusTo)
        {
            Update_FocusTo();
        }
        else if (isCancelFocus)
        {
            Update_CancelFocus();
        }
        else if (isDockingEdge)
        {
            Update_DockingEdge();
        }
        else if (isDragInertia)
        {
            Update_DragInertia();
        }
        else
        {
            Update_MouseEvent();
            Update_ScreenSize();
        }
	}

    /// <summary>
    /// 每frame更新-移镜到关注位置
    /// </summary>
    void Update_FocusTo()
    {
        // Capping the step at 0.04 s means a long frame advances the animation by at most 0.04 s,
        // so a hitch slows it down instead of skipping ahead.
        float dt = 0.04f;
        if (dt > Time.deltaTime)
            dt = Time.deltaTime;
        timer += dt;

        float t = 1f;
        // 移镜
        if (timer < moveTime)
        {
            t = timer / moveTime;
        }

        // x and y ease from startPos toward startPos + moveDelta along moveCurve.
        Vector3 pos = startPos + moveDelta * moveCurve.Evaluate(t);

        // 镜头拉近
        t = timer < focusTime ? timer / focusTime : 1f;
        // Zoom factor that moves from 1 toward nearFocus. With nearFocus 0.8 and the curve at 1, t
        // becomes 0.8.
        t = 1f - (1f - nearFocus) * focusCurve.Evaluate(t);

        // 设置镜头
        pos.z = cameraDefaultPos.z * t;
        // Clamped to the current map's bounds rather than to the whole strip.
        SetCameraPos(pos, true);

        // 动画结束
        if (timer >= moveTime && timer >= focusTime)
        {
            // Ends only after both durations have passed. The callback fires before isFocusTo is
            // cleared.
            if (moveToFocusEndCallback != null)
                moveToFocusEndCallback();

            isFocusTo = false;
        }
    }
    /// <summary>
    /// 每frame更新-取消聚焦点
    /// </summary>
    void Update_CancelFocus()
    {
        float dt = 0.04f;
        if (dt > Time.deltaTime)
            dt = Time.deltaTime;
        timer += dt;

        float t = 1f;
        if (timer < cancelFocusTime)
        {
            t = timer / cancelFocusTime;
        }

        // Only z animates here; x and y stay where the focus left them.
        Vector3 pos = myCamera.localPosition;

        // Inverse of the focus formula. As the curve goes from 0 to 1, the factor goes from
        // nearFocus to 1, for example from 0.8 to 1.0.
        pos.z = cameraDefaultPos.z * (nearFocus + (1f - nearFocus) * focusCurve.Evaluate(t));

        SetCameraPos(pos, true);

        if (timer >= cancelFocusTime)
        {
            if (cancelFocusEndCallback != null)
                cancelFocusEndCallback();

            isCancelFocus = false;
            // Clearing hasFocused here is what lets FocusTo run again.
            hasFocused = false;
        }
    }
    /// <summary>
    /// 每frame更新-拖动惯性
    /// </summary>
    void Update_DragInertia()
    {
        // SpringLerp gives this frame's damped portion of the last drag delta.
        Vector2 delta = NGUIMath.SpringLerp(Vector2.zero, dragDir, 10f, Time.deltaTime);
        float dt = 0.04f;
        if (dt > Time.deltaTime)
            dt = Time.deltaTime;
        timer += dt;
        // 运动停止或运动到达贴边位置或运动时间超过上限后，终止惯性滑动
        if (!MoveCamera(delta) || timer >= DRAG_INERTIA_TIME)
            isDragInertia = false;
    }
    /// <summary>
    /// 每frame更新-贴边对齐
    /// </summary>
    void Update_DockingEdge()
    {
        float dt = 0.04f;
        if (dt > Time.deltaTime)
            dt = Time.deltaTime;
        timer += dt;
        float t = 1f;

        // 移镜
        if (timer < dockTime)
        {
            t = timer / dockTime;
        }

        // Same easing as the focus move, but timed by dockTime and clamped to the whole strip.
        Vector3 pos = startPos + moveDelta * moveCurve.Evaluate(t);
        SetCameraPos(pos, false);

        // 动画结束
        if (timer >= dockTime)
        {
            isDockingEdge = false;
        }
    }

    /// <summary>
    /// 每frame更新-屏幕尺寸改变事件
    /// </summary>
    private void Update_ScreenSize()
    {
        float width = Screen.width;
        float height = Screen.height;

        // Adaptation runs once per size change. The first check always adapts, because the stored
        // sizes start at zero.
        if (lastScreenWidth != width || lastScreenHeight != height)
        {
            lastScreenWidth = width;
            lastScreenHeight = height;
            AdaptToScreen(1f);
        }
    }
    /// <summary>
    /// 每frame更新-鼠标输入检测
    /// </summary>
    private void Update_MouseEvent()
    {
        bool pressed = Input.GetMouseButtonDown(0);
        bool released = Input.GetMouseButtonUp(0);

        // Only the frames of a press or a release are processed.
        if (!pressed && !released)
            return;

        Camera camera = myCamera.GetComponent<Camera>();
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        // The ray spans the depth between the near and far clip planes.
        float dist = camera.farClipPlane - camera.nearClipPlane;
        // RaycastAll expects a bit mask, so the map and map background layers are combined into one.
        RaycastHit[] hits = Physics.RaycastAll(ray, dist, LayerMask.GetMask("UILevelMap", "UILevelMapBg"));

        if (hits.Length > 0)
        {
            // 如果有该新手引导则优先相应自己控制的节点
            if (!BeginnersGuideLogic.IsPlayerFree())
            {
                // While a beginner guide is active and names a click area, the click is dropped
                // unless that exact transform was hit.
                Transform tarTrans = BeginnersGuideLogic.GetBeginnerUIClickArea();
                if (tarTrans != null)
                {
                    bool isInside = false;
                    for (int i = 0; i < hits.Length; i++)
                    {
                        if (hits[i].collider.transform == tarTrans)
                        {
                            isInside = true;
                            break;
                        }
                    }
                    if (!isInside)
                    {
                        return;
                    }
                }
            }

            GameObject tarObj = null;
            // If several background-layer colliders are hit, the last one in the array wins.
            for (int i = 0; i < hits.Length; ++i)
            {
                if (hits[i].collider.gameObject.layer == LayerMask.NameToLayer("UILevelMapBg"))
                {
                    tarObj = hits[i].collider.gameObject;
                }
            }

            // A click needs press and release over the same background object. A release over
            // anything else resets pressObj.
            if (pressed)
            {
                pressObj = tarObj;
            }
            else if (pressObj == tarObj)
            {
                if (tarObj != null)
                {
                    UI3DGridItem item = tarObj.GetComponent<UI3DGridItem>();
                    if (item != null)
                        item.OnClick();
                }
            }
            else
            {
                pressObj = null;
            }
        }
    }
    /// <summary>
    /// 从当前对象开始，查找祖先上的UI panel
    /// </summary>
    private UIPanel GetUIPanelInAncestor(Transform t)
    {
        UIPanel panel = null;

        // Walks from t up through its parents and returns the first UIPanel found, or null once
        // past the root.
        for (; t != null; t = t.parent)
        {
            panel = t.GetComponent<UIPanel>();
            if (panel != null)
                return panel;
        }

        return panel;
    }
    /// <summary>
    /// 触摸点击
    /// </summary>
    private void OnClick()
    {
    }

    /// <summary>
    /// 开始拖动
    /// </summary>
    private void OnDragStart()
    {
        // Drag input is ignored while a beginner guide restricts the player.
        if (!BeginnersGuideLogic.IsPlayerFree())
        {
            return;
        }

        // Clearing pressObj stops the drag from ending as a click on release.
        pressObj = null;

        dragStartPos = Input.mousePosition;
        dragStartTime = Time.realtimeSinceStartup;

        if (evtReceiver)
            evtReceiver.SendMessage("OnDragStartEvent");
    }
    /// <summary>
    /// 镜头拖动处理
    /// </summary>
    private void OnDrag(Vector2 delta)
    {
        if(!BeginnersGuideLogic.IsPlayerFree())
        {
            return;
        }

        if (!enableDrag)
            return;
        if (isCancelFocus || isFocusTo)
            return;

        // Negating the delta makes the receiver move the camera opposite to the pointer, so the
        // map follows the finger.
        delta.x = -delta.x;
        delta.y = -delta.y;

        // 计算拖动方向
        dragDir = delta;

        pressObj = null;

        // The camera is not moved here; evtReceiver gets the inverted delta.
        if (evtReceiver)
            evtReceiver.SendMessage("OnDragEvent", delta);
    }
    /// <summary>
    /// 当前拖动结束处理-
    /// </summary>
    private void OnDragEnd()
    {
        if(!BeginnersGuideLogic.IsPlayerFree())
        {
            return;
        }

        if (!enableDrag)
            return;

        pressObj = null;

        if (evtReceiver)
            evtReceiver.SendMessage("OnDragEndEvent");
    }

    /// <summary>
    /// 移镜。
    /// </summary>
    /// <param name="delta"></param>
    /// <returns>是否至少在一个方向上未到达边界</returns>
    private bool MoveCamera(Vector2 delta)
    {
        // 计算镜头坐标
        Vector3 pos = myCamera.localPosition;
        // Clamped against the whole strip, so a drag may move into other chapters.
        pos.x += delta.x;
        pos.y += delta.y;
        int state = SetCameraPos(pos, false);

        // Bits 1 and 2 mark an x clamp, and bits 4 and 8 a y clamp. The result is true if at least
        // one axis moved freely. State 1 (left edge only) gives true, and state 5 gives false.
        return (state & 0x3) == 0 || (state & 0xc) == 0;
    }

    /// <summary>
    /// 设置镜头位置。
    /// 坐标规则：
    /// 1、x轴右为+方向，屏幕右侧边x为最大，镜头看向-z方向与屏幕垂直；y方向与x满足右手规则；z方向以距屏幕为+。镜头坐标，以屏幕左下为坐标，即以视口显示区域中心为其坐标。
    /// 2、同1，但以屏幕为坐标。
    /// 3、该坐标系X轴向右为+方向，Y轴向上为+方向，Z轴与屏幕垂直背离屏幕为+方向，与透视关系重合。
    /// </summary>
    /// <param name="pos">坐标规则为3</param>
    /// <param name="clampAtLocal">是否仅限制在local地图显示区域，并驱动移动到下一张</param>
    /// <returns></returns>
    public int SetCameraPos(Vector3 pos, bool clampAtLocal)
    {
        // Bit flags: 1 for the left edge, 2 for the right, 4 for the top, 8 for the bottom.
        int state = 0;

        // 计算显示区域
        Rect rect = CalculateCameraViewRect(pos);
        Rect cameraBound;
        // 移镜需要计算上个地图的范围区域
        if (clampAtLocal)
        {
            cameraBound = curMapViewRect;
        }
        else
        {
            cameraBound = totalMapViewRect;
        }
        // 防止显示区域超出范围边际
        if (rect.xMin < cameraBound.xMin)
        {
            // 以镜头显示本身中心点坐标为基准，不能让镜头显示区域超出范围区域。
            // 故该情况下镜头也要有一个范围，由显示范围+设置距离决定即可
            state += 1;
            // Moves the camera so the view's edge sits exactly on the bound. With a view width of
            // 20 and a bound at -10, pos.x becomes 0.
            pos.x = cameraBound.xMin + rect.width * 0.5f;
        }
        else if (rect.xMax > cameraBound.xMax)
        {
            state += 2;
            pos.x = cameraBound.xMax - rect.width * 0.5f;
        }

        // The y tests run the opposite way to x because y rects keep the top in yMin. rect.height
        // is negative, so adding half of it moves pos.y down from the top bound.
        if (rect.yMin > cameraBound.yMin)
        {
            state += 4;
            pos.y = cameraBound.yMin + rect.height * 0.5f;
        }
        else if (rect.yMax < cameraBound.yMax)
        {
            state += 8;
            pos.y = cameraBound.yMax - rect.height * 0.5f;
        }

        // 取镜头显示范围区域，而不是镜头位置
        myCamera.localPosition = pos;

        // 记录当前镜头视域
        curCameraViewRect = rect;

        // 如果右侧相邻地图有效，并且右侧位置接近镜头’_’方向-"右侧"位置偏差阈值范围内，则切换到右侧地图，
        if (rightMapViewRect.width > 1f && Mathf.Abs(curCameraViewRect.xMin - rightMapViewRect.xMin) < 10f)
        {
            // Uses the rect computed before clamping. When its left edge is within 10 units of the
            // right neighbour's left edge, the panel is told to advance.
            UIFbLevelPanel.instance.OnBtnNextUnitClicked();
        }

        // 如果左侧相邻地图有效，并且左侧位置接近镜头’_’方向-"左侧"位置偏差阈值范围内，则切换到左侧地图
        if (leftMapViewRect.width > 1f && Mathf.Abs(curCameraViewRect.xMax - leftMapViewRect.xMax) < 10f)
        {
            // Mirror of the right-side test: the right view edge near the left neighbour's right
            // edge switches back.
            UIFbLevelPanel.instance.OnBtnPreUnitClicked();
        }

        // 返回当前状态
        return state;
    }

    /// <summary>
    /// 初始化关卡地图。
    /// </summary>
    private void AdaptToScreen(float focus)
    {
        hasAdaptToScreen = true;

        // 计算地图显示区域
        //mapSize = 当前关卡地图的尺寸
        mapViewSize.x = mapSize.x;
        // The view height follows the screen aspect at the map's full width. mapSize.x 20 on a
        // 1920×1080 screen gives 11.25.
        mapViewSize.y = mapSize.x * Screen.height / Screen.width;

        // 设置镜头位置
        // 根据透视规则进行计算。镜头上下边界体现在镜头位置的Z值。
        Vector3 pos = myCamera.localPosition;
        // Negative z places the camera so its vertical half-view equals half the view height. A
        // height of 11.25 gives z ≈ -13.58.
        pos.z = -mapViewSize.y * 0.5f * DIST_TO_VIEW_HEIGHT;
        myCamera.localPosition = pos;

        cameraDefaultPos = pos;
    }

    /// <summary>
    /// 根据镜头坐标计算可视化区域
    /// </summary>
    /// <param name="cameraPos"></param>
    /// <returns></returns>
    Rect CalculateCameraViewRect(Vector3 cameraPos)
    {
        Rect rect = new Rect();

        // 计算4个边界值
        float hh = cameraPos.z * VIEW_HEIGHT_TO_DIST;
        // hh and hw come out negative for the negative z used here.
        float hw = hh * lastScreenWidth / lastScreenHeight;

        // With a negative hw, xMin = x + hw is the left edge, and yMin = y - hh is the top. At z
        // -13.58, x 0 and 16:9, hh ≈ -5.625, so x spans ±10 and yMin ≈ 5.625.
        rect.xMin = cameraPos.x + hw;
        rect.xMax = cameraPos.x - hw;
        rect.yMin = cameraPos.y - hh;
        rect.yMax = cameraPos.y + hh;

        return rect;
    }

    /// <summary>
    /// 飞向关切位置
    /// </summary>
    public void FocusTo(Vector3 focusPos, VoidDelegate callback)
    {
        // Ignored while already focused; a CancelFocus has to finish first.
        if (hasFocused)
            return;

        // 设置目标点，计算位移向量
        isFocusTo = true;
        startPos = myCamera.localPosition;

        moveDelta.x = focusPos.x - startPos.x;
        moveDelta.y = focusPos.y - startPos.y;
        // z is left out, so depth comes only from the zoom curve.
        moveDelta.z = 0f;

        timer = 0f;

        moveToFocusEndCallback = callback;

        hasFocused = true;
    }
    /// <summary>
    /// 取消聚焦点
    /// </summary>
    public void CancelFocus(VoidDelegate callback)
    {
        // Resets the shared timer, which also restarts a focus still in progress. Because Update
        // checks isFocusTo first, the cancel only runs after that focus ends.
        isCancelFocus = true;
        timer = 0f;

        cancelFocusEndCallback = callback;
    }

    /// <summary>
    /// 初始化，整体地图显示范围，作为拖动时的限制对象
    /// </summary>
    public void Init()
    {
        // Makes sure mapViewSize is set before the bounds are built from it.
        if (!hasAdaptToScreen)
            Update_ScreenSize();

        float w = mapViewSize.x * 0.5f;

        curMapViewRect.xMin = -w;
        curMapViewRect.xMax = w;

        w = mapViewSize.y * 0.5f;

        // yMin holds the top (positive) and yMax the bottom, matching CalculateCameraViewRect.
        curMapViewRect.yMin = w;
        curMapViewRect.yMax = -w;

        int maxChapter = UIFbLevelPanel.maxChapterID;
        totalMapViewRect.xMin = curMapViewRect.xMin;
        // The strip is maxChapter map widths wide, starting at the first map. A width of 20 and 3
        // chapters give -10 to 50.
        totalMapViewRect.xMax = curMapViewRect.xMin + mapViewSize.x * maxChapter;
        totalMapViewRect.yMin = curMapViewRect.yMin;
        totalMapViewRect.yMax = curMapViewRect.yMax;
    }

    /// <summary>
    /// 设置镜头可控区域范围，移动自由区域就是这个范围
    /// </summary>
    /// <param name="curIndex">当前关卡章节索引</param>
    /// <param name="left">左侧是否存在相邻关卡</param>
    /// <param name="right">右侧是否存在相邻关卡</param>
    public void SetMapView(int curIndex, bool left, bool right)
    {
        float w = mapViewSize.x * 0.5f;

        // Chapter curIndex occupies its own map-width slot. Index 2 with width 20 gives 30 to 50.
        curMapViewRect.xMin = -w + curIndex * mapViewSize.x;
        curMapViewRect.xMax = w + curIndex * mapViewSize.x;

        w = mapViewSize.y * 0.5f;

        curMapViewRect.yMin = w;
        curMapViewRect.yMax = -w;

        leftMapViewRect = curMapViewRect;
        if (left)
        {
            leftMapViewRect.xMin -= mapViewSize.x;
            leftMapViewRect.xMax -= mapViewSize.x;
        }
        else
        {
            // A width of 0 is the missing-neighbour marker tested in SetCameraPos.
            leftMapViewRect.width = 0f;
        }

        rightMapViewRect = curMapViewRect;
        if (right)
        {
            rightMapViewRect.xMin += mapViewSize.x;
            rightMapViewRect.xMax += mapViewSize.x;
        }
        else
        {
            rightMapViewRect.width = 0f;
        }
    }

    /// <summary>
    /// 重置镜头位置，通常用于动态改变镜头位置时，地图边界也会相应变化，故改变地图边界后设置镜头的坐标。
    /// </summary>
    public void ResetCameraPos()
    {
        Vector3 position = myCamera.transform.localPosition;
        // Centres x and y on the current map without clamping or changing z.
        position.x = curMapViewRect.center.x;
        position.y = curMapViewRect.center.y;
        myCamera.transform.localPosition = position;
    }

    /// <summary>
    /// 启用摄像控制
    /// </summary>
    public void EnabelControl()
    {
        this.enabled = true;
        myCamera.gameObject.SetActive(true);
    }
    /// <summary>
    /// 停用摄像控制
    /// </summary>
    public void DisableControl()
    {
        // Disabling the component stops Update, so any running animation pauses with its flags
        // still set.
        this.enabled = false;
        myCamera.gameObject.SetActive(false);
    }

    // 锁定拖动
    public void EnableMapDrag(bool b)
    {
        // Only OnDrag and OnDragEnd check this flag; OnDragStart still forwards.
        enableDrag = b;
    }
}
