/*
 * Moves the battle camera object over a fixed-size background, in response to drag input, inertia
 * after a drag, and scripted moves. Start makes this the static instance and input drag receiver,
 * and OnDestroy reverses it. Each frame Update first continues any drag inertia, then steps any
 * automatic move, and both feed a delta to DragBg. DragBg clamps the camera inside the background
 * for the current scene type and then moves the parallax layers to match. While an automatic move
 * runs (autoMoveTime below AUTO_MOVE_TIME), finger drags are ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIScreenBackgroundDrag : MonoBehaviour {
    const float DRAG_INERTIA_TIME = .5f;
    const float AUTO_MOVE_TIME = 1f;
    public static UIScreenBackgroundDrag instance = null;
    // property
    bool isFingerDown = false;
    /// <summary>
    /// Full visible height and width in world units, recomputed in each DragBg call.
    /// </summary>
    float viewHeight, viewWidth;
    float zoomUpperLimit = 2; // the real zoom value should be > or = 1
    float zoomLowerLimit = 1; // now we need no zoom out behaviour, one times of the original screen size is fine
    ScreenAdaption screenAdaption;
    public static float curZoom = 1;
    float orgCameraSize;
    bool isZoomed = false;
    // drag inertia
    Vector2 dragDir;
    /// <summary>
    /// Counts down from DRAG_INERTIA_TIME after the last drag; zero means no inertia.
    /// </summary>
    float dragInertiaTime = 0;
    // auto move
    Vector2 autoMoveSpeed;
    Vector2 autoMoveAcc;
    Vector3 autoMoveDestPos;
    /// <summary>
    /// Starting at AUTO_MOVE_TIME means no automatic move is running.
    /// </summary>
    float autoMoveTime = AUTO_MOVE_TIME;

    void Awake() {

    }

    // Use this for initialization
    void Start() {
        instance = this;
        curZoom = 1;
        // Makes this object InputManager's drag message receiver.
        instance.Enable(true);
        ScreenAdaption.onScreenResolutionChanged += OnScreenResolutionChanged;
        screenAdaption = GetComponent<ScreenAdaption>();
        LevelInfo levelInfo = LevelInfo.GetInstance();
        if (levelInfo != null) {
            zoomUpperLimit = levelInfo.zoomUpperLimit;
            zoomLowerLimit = levelInfo.zoomLowerLimit;
        }
    }

    void OnDestroy() {
        instance = null;
        ScreenAdaption.onScreenResolutionChanged -= OnScreenResolutionChanged;
    }

    // Update is called once per frame
    void Update() {
        if (dragInertiaTime > 0 && !isFingerDown) {
            // Lerp clamps t to 0..1, so a last drag of (10,0) gives (5,0) on the first inertial
            // frame and fades linearly to zero as the timer runs out.
            Vector2 delta = Vector2.Lerp(Vector2.zero, dragDir, dragInertiaTime);
            dragInertiaTime -= Time.deltaTime;
            // Inertia stops early once neither axis can move freely.
            if (!DragBg(delta))
                dragInertiaTime = 0;
            else {
                if (dragInertiaTime <= 0)
                    dragInertiaTime = 0;
            }
        }

        if (autoMoveTime < AUTO_MOVE_TIME) {
            // Offset reached so far, from the current speed and elapsed time; the drag delta is
            // this offset's change after both advance.
            Vector2 prevPos = autoMoveSpeed * autoMoveTime
                - autoMoveAcc * autoMoveTime * autoMoveTime * 0.5f;
            autoMoveTime += Time.deltaTime;
            autoMoveSpeed += Time.deltaTime * autoMoveAcc;
            // Only the x speed is clamped, to plus or minus 20 units per second.
            if (autoMoveSpeed.x < -20)
                autoMoveSpeed.x = -20;
            if (autoMoveSpeed.x > 20)
                autoMoveSpeed.x = 20;
            Vector2 pos = autoMoveSpeed * autoMoveTime
                - autoMoveAcc * autoMoveTime * autoMoveTime * 0.5f;
            // Ends the move and hides the force-input panel when neither axis can move freely.
            if (!DragBg(pos - prevPos)) {
                autoMoveTime = AUTO_MOVE_TIME;

                ForceInputCtrl.ShowForceInputPanel(false);

                Debug.Log("auto move END");
            } else {
                // Normal finish after AUTO_MOVE_TIME seconds also hides the force-input panel.
                if (autoMoveTime >= AUTO_MOVE_TIME)
                    ForceInputCtrl.ShowForceInputPanel(false);
            }
        }
    }

    void OnPressEvent(bool isDown) {

    }

    void OnClickEvent() {
    }

    void OnDoubleClickEvent() {
    }

    void OnDragStartEvent() {
        if (autoMoveTime < AUTO_MOVE_TIME)
            return;
        isFingerDown = true;
    }

    void OnDragEvent(Vector2 delta) {
        if (autoMoveTime < AUTO_MOVE_TIME)
            return;
        if (LoadingManager.IsLoading())
            return;

        DragBg(delta);
        dragDir = delta;
        // Each drag event restarts the inertia with the latest delta as its direction.
        dragInertiaTime = DRAG_INERTIA_TIME;
    }

    /// <summary>
    /// Moves the camera opposite to delta and clamps it to the background; returns true if any axis
    /// moved without hitting a limit.
    /// </summary>
    bool DragBg(Vector2 delta) {
        if (Camera.main == null)
            return false;

        bool canDrag = false;

        if (screenAdaption.sceneType == EmSceneType.PVEBattle) {
            viewHeight = Camera.main.orthographicSize * 2;
            viewWidth = Camera.main.orthographicSize * Screen.width / Screen.height * 2;
            Vector3 pos = transform.position;
            // Vertical movement is allowed only when the view is shorter than the background.
            if (viewHeight < ScreenAdaption.perfectHeight) {
                float center = screenAdaption.cameraBgCenterPos.y;
                float yDis = transform.position.y - delta.y - center;
                float dis = (ScreenAdaption.perfectHeight - viewHeight) * 0.5f;
                // Same as abs(yDis) > dis * sqrt(2), so the vertical limit is sqrt(2) times half
                // the leftover height, matching the factor used in the y clamp of the zoom code.
                if (yDis * yDis * 0.5f > dis * dis) {
                    pos.y = yDis < 0 ? center - dis * 1.4142135f : center + dis * 1.4142135f;
                    delta.y = transform.position.y - pos.y;
                } else {
                    pos.y -= delta.y;
                    canDrag = true;
                }
            }
            if (viewWidth < ScreenAdaption.perfectWidth) {
                float center = screenAdaption.cameraBgCenterPos.x;
                float xDis = transform.position.x - delta.x - center;
                float dis = (ScreenAdaption.perfectWidth - viewWidth) * 0.5f;
                // Horizontal limit is half the leftover width: background 40 and view 30 give dis
                // 5, so x stays within center plus or minus 5.
                if (xDis * xDis > dis * dis) {
                    pos.x = xDis < 0 ? center - dis : center + dis;
                    delta.x = transform.position.x - pos.x;
                } else {
                    pos.x -= delta.x;
                    canDrag = true;
                }
            }
            transform.position = pos;
        } else if (screenAdaption.sceneType == EmSceneType.PVPBattle || screenAdaption.sceneType == EmSceneType.Club) {
            viewWidth = Camera.main.orthographicSize * Screen.width / Screen.height * 2;
            Vector3 pos = transform.position;
            // A view at least as wide as the background cannot scroll, so nothing moves and
            // parallax is not updated.
            if (viewWidth > ScreenAdaption.perfectWidth) {
                return false;
            }

            float center = screenAdaption.cameraBgCenterPos.x;
            float xDis = transform.position.x - delta.x - center;
            float dis = (ScreenAdaption.perfectWidth - viewWidth) * 0.5f;
            if (xDis * xDis > dis * dis) {
                pos.x = xDis < 0 ? center - dis : center + dis;
                delta.x = transform.position.x - pos.x;
            } else {
                pos.x -= delta.x;
                canDrag = true;
            }

            transform.position = pos;

            // The scene UI gets only the clamped horizontal step.
            delta.y = 0;
            SceneUIPanel.OnDrag(delta);
        }

        // Other scene types do not move the camera but still refresh parallax and return false.
        SetBackgroundPos();

        return canDrag;
    }

    void OnDragEndEvent() {
        if (autoMoveTime < AUTO_MOVE_TIME)
            return;
        isFingerDown = false;
    }

    void OnZooming(float delta) {

    }

    void Disabled_OnZooming(float delta) {
        if (Camera.main == null)
            return;
        if (!Main.IsInBattle())
            return;
        if (autoMoveTime < AUTO_MOVE_TIME)
            return;
        if (RoleDataCenter.roleInfoData.roleWarBean.maxWave < 301)
            return;

        if (!isZoomed) {
            isZoomed = true;
            // The camera size is taken once so each zoom level is measured from the unzoomed size;
            // a resolution change clears isZoomed so it is taken again.
            orgCameraSize = Camera.main.orthographicSize;
        }
        // A pinch delta of 50000 on a 1000 pixel tall screen adds 0.1 to the zoom.
        curZoom += delta / (Screen.height * Screen.height * 0.5f);
        if (curZoom < zoomLowerLimit)
            curZoom = zoomLowerLimit;
        if (curZoom > zoomUpperLimit)
            curZoom = zoomUpperLimit;
        // Zoom 2 halves the orthographic size of the original camera.
        Camera.main.orthographicSize = orgCameraSize * 1 / curZoom;

        float height = Camera.main.orthographicSize;
        float width = Camera.main.orthographicSize * Screen.width / Screen.height;
        float center = screenAdaption.cameraBgCenterPos.x;
        float centerY = screenAdaption.cameraBgCenterPos.y;
        Vector3 pos = transform.position;
        // When the zoomed view is wider than the background the camera centres; otherwise each
        // edge is clamped to the background's half-width.
        if (width * 2 > ScreenAdaption.perfectWidth)
            pos.x = center;
        else {
            if (transform.position.x - center - width < ScreenAdaption.perfectWidth * -0.5f)
                pos.x = center + ScreenAdaption.perfectWidth * -0.5f + width;
            if (transform.position.x - center + width > ScreenAdaption.perfectWidth * 0.5f)
                pos.x = center + ScreenAdaption.perfectWidth * 0.5f - width;
        }

        if (height * 2 > ScreenAdaption.perfectHeight)
            pos.y = screenAdaption.cameraBgCenterPos.y;
        else {
            // The y offset is scaled by 1/sqrt(2) and the result by sqrt(2), the same vertical
            // factor DragBg uses.
            if ((transform.position.y - centerY) * 0.70710677f + height > ScreenAdaption.perfectHeight * 0.5f)
                pos.y = centerY + (ScreenAdaption.perfectHeight * 0.5f - height) * 1.4142135f;
            if ((transform.position.y - centerY) * 0.70710677f - height < ScreenAdaption.perfectHeight * -0.5f)
                pos.y = centerY + (-ScreenAdaption.perfectHeight * 0.5f + height) * 1.4142135f;
        }

        transform.position = pos;
    }

    public void Enable(bool enable) {
        InputManager.dragMsgReceiver = enable ? gameObject : null;
    }

    public void OnScreenResolutionChanged() {
        isZoomed = false;
        curZoom = 1;
    }

    public void AutoMove(Vector2 delta) {
        if (screenAdaption.sceneType != EmSceneType.PVPBattle && screenAdaption.sceneType != EmSceneType.PVEBattle)
            return;

        ForceInputCtrl.ShowForceInputPanel(true);

        delta.x = -delta.x;
        delta.y = -delta.y;
        autoMoveTime = 0;
        // For delta (3,0), negated to (-3,0), acceleration is (6,0) and start speed (-6,0); DragBg
        // subtracts the steps, so the camera heads toward x + 3.
        autoMoveAcc = -2 * delta / AUTO_MOVE_TIME;
        autoMoveSpeed = -autoMoveAcc * AUTO_MOVE_TIME;
        autoMoveDestPos = transform.position;
        autoMoveDestPos.x -= delta.x;
        autoMoveDestPos.y -= delta.y;

    }

    public void MoveTo(Vector2 delta) {
        if (screenAdaption.sceneType != EmSceneType.PVPBattle && screenAdaption.sceneType != EmSceneType.PVEBattle)
            return;

        ForceInputCtrl.ShowForceInputPanel(true);

        autoMoveDestPos = transform.position;
        // d is the current position minus the target: camera x 10 and target 4 give d 6,
        // acceleration -12 and start speed 12, moving the camera toward 4.
        Vector2 d = new Vector2(autoMoveDestPos.x, autoMoveDestPos.y) - delta;
        autoMoveTime = 0;
        autoMoveAcc = -2 * d / AUTO_MOVE_TIME;
        autoMoveSpeed = -autoMoveAcc * AUTO_MOVE_TIME;
        // A zero target component keeps the current coordinate as the destination.
        autoMoveDestPos.x = delta.x != 0 ? delta.x : autoMoveDestPos.x;
        autoMoveDestPos.y = delta.y != 0 ? delta.y : autoMoveDestPos.y;
    }

    /// <summary>
    /// Returns z = 1 with no x offset when the rect's horizontal span is inside the view within
    /// 0.1, z = -1 with the x shift to the overflowing edge, or zero when the camera is already
    /// within 2 units of that background edge.
    /// </summary>
    public Vector3 IsInCameraView(Rect r) {
        if (Camera.main == null)
            return Vector3.zero;
        float x1 = r.x;
        float x2 = r.x + r.width;
        Vector3 cameraPos = Camera.main.transform.position;
        float cameraWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
        float left = cameraPos.x - cameraWidth;
        float right = cameraPos.x + cameraWidth;
        float center = screenAdaption.cameraBgCenterPos.x;
        Vector3 offset = new Vector3(0, 0, 1);
        if (x1 - left < -0.1f) {
            if (left <= center - ScreenAdaption.perfectWidth * 0.5f + 2)
                return Vector3.zero;
            offset.x = left - x1;
            offset.z = -1;
        }
        // When both edges overflow, the right side's offset overwrites the left's.
        if (x2 - right > 0.1f) {
            if (right >= center + ScreenAdaption.perfectWidth * 0.5f - 2)
                return Vector3.zero;
            offset.x = right - x2;
            offset.z = -1;
        }

        Debug.Log("offset: " + offset);
        return offset;
    }

    public void SetCameraPos(Vector3 pos) {
        transform.position = pos;
        SetBackgroundPos();
        SceneUIPanel.instance.SynchronizePos();
    }

    /// <summary>
    /// Parallax: each layer moves by the camera's x offset from the background center times its
    /// moveFactor, so an offset of 4 with factor 0.5 shifts the layer by 2.
    /// </summary>
    void SetBackgroundPos() {
        if (null != LevelInfo.GetInstance())
        {
            List<SceneLayerData> layerList = LevelInfo.GetInstance().sceneLayerList;
            if (layerList == null)
            {
                return;
            }

            float deltPos = transform.position.x - screenAdaption.cameraBgCenterPos.x;
            foreach (SceneLayerData layerData in layerList)
            {
                // Layers with no transform are skipped.
                if(layerData.layer == null)
                {
                    continue;
                }
                layerData.layer.position = new Vector3(layerData.initialLayerPos.x
                    + deltPos * layerData.moveFactor, layerData.initialLayerPos.y, layerData.initialLayerPos.z);
            }
        }
    }
}
