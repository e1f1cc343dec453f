/*
 * Guide sequence that pans the main camera sideways to show that the scene can be dragged. An
 * optional start dialogue plays first, then input is shielded while `Update` steps a state
 * machine. The steps are: delay, pan by `upDragDist`, delay, pan back by twice that, delay, pan
 * forward by `upDragDist` again, delay. After the last delay the shield drops, an optional end
 * dialogue plays and a guide event fires. `isPlaying` is true from start to finish.
 */
using UnityEngine;

public class GuideBgDragTipAnimation : MonoBehaviour {
    /// <summary>
    /// Static so other code can check it; `OnDestroy` clears it if the object goes away
    /// mid-sequence.
    /// </summary>
    public static bool isPlaying = false;
    public float upDragTime;
    public float downDragTime;
    public float backDragTime;
    public float dragDelayTime;
    public int tipStartDialogID;
    public int tipEndDialogID;
    public AnimationCurve moveCurve;
    public GameObject inputShieldGo;

    /// <summary>
    /// Inspector toggle that starts the sequence once and then clears itself.
    /// </summary>
    public bool testBtn = false;

    EmMyStatus myStatus = EmMyStatus.none;
    float timer;
    Transform sceneCamera;
    float upDragDist;

    float curDragTime;
    float curDragDist;
    Vector3 orgCameraPos;

    void OnDestroy() {
        isPlaying = false;
    }

    void Update() {
        if (testBtn) {
            StartBgDragTip();
            testBtn = false;
        }
        switch (myStatus) {
            case EmMyStatus.none:
                break;
            case EmMyStatus.upDragDelay://这个状态无效果
                if (DragDelay()) {
                    ChangeStatus(EmMyStatus.upDragging);
                }
                break;
            case EmMyStatus.upDragging:
                if (MoveCamera()) {
                    ChangeStatus(EmMyStatus.downDragDelay);
                }
                break;
            case EmMyStatus.downDragDelay: //这个状态无效果
                if (DragDelay()) {
                    ChangeStatus(EmMyStatus.downDragging);
                }
                break;
            case EmMyStatus.downDragging:
                if (MoveCamera()) {
                    ChangeStatus(EmMyStatus.backDragDelay);
                }
                break;
            case EmMyStatus.backDragDelay: //这个状态无效果
                if (DragDelay()) {
                    ChangeStatus(EmMyStatus.backDragging);
                }
                break;
            case EmMyStatus.backDragging:
                if (MoveCamera()) {
                    ChangeStatus(EmMyStatus.finishDelay);
                }
                break;
            case EmMyStatus.finishDelay:
                if (DragDelay()) {
                    ChangeStatus(EmMyStatus.none);
                }
                break;
        }
    }

    /// <summary>
    /// Every delay state uses the same `dragDelayTime`.
    /// </summary>
    bool DragDelay() {
        timer += Time.deltaTime;
        return timer >= dragDelayTime;
    }

    /// <summary>
    /// The offset is measured from the camera position saved at the start of the state, scaled by
    /// the curve at `timer` / `curDragTime`.
    /// </summary>
    bool MoveCamera() {
        timer += Time.deltaTime;
        if (timer < curDragTime) {
            Vector3 pos = orgCameraPos;
            pos.x += curDragDist * moveCurve.Evaluate(timer / curDragTime);
            sceneCamera.position = pos;
            return false;
        } else {
            // On the last frame the camera is still moved, at a curve position of 1 or beyond,
            // before the state reports it is done.
            Vector3 pos = orgCameraPos;
            pos.x += curDragDist * moveCurve.Evaluate(timer / curDragTime);
            sceneCamera.position = pos;
            return true;
        }
    }

    void ChangeStatus(EmMyStatus status) {
        myStatus = status;
        // Resetting `timer` lets each state measure from its own start.
        timer = 0;

        if (status == EmMyStatus.upDragging) {
            orgCameraPos = sceneCamera.position;
            curDragDist = upDragDist;
            curDragTime = upDragTime;
        } else if (status == EmMyStatus.downDragging) {
            orgCameraPos = sceneCamera.position;
            // With a curve ending at 1 and d = 3, the camera goes 0 → 3 → −3 → 0 relative to its
            // start.
            curDragDist = -upDragDist * 2;
            curDragTime = downDragTime;
        } else if (status == EmMyStatus.backDragging) {
            orgCameraPos = sceneCamera.position;
            curDragDist = upDragDist;
            curDragTime = backDragTime;
        } else if (status == EmMyStatus.none) {
            // Reaching `none` starts the end handling.
            OnAnimationFinished();
        }
    }

    public void StartBgDragTip() {
        sceneCamera = Camera.main.transform;
        // Half of `perfectWidth` minus the view's half-width (`orthographicSize` × aspect). For
        // example, 20 wide, size 5 and 16:9 give 10 − 8.89 ≈ 1.11.
        upDragDist = (ScreenAdaption.perfectWidth * 0.5f) - (Camera.main.orthographicSize * Screen.width / Screen.height);
        isPlaying = true;
        // An id of zero or less skips the dialogue and starts the pan at once.
        if (tipStartDialogID > 0) {
            DialogueLogic.PlayDialog(tipStartDialogID, false, OnTipStartDialogFinished);
        } else {
            OnTipStartDialogFinished();
        }
    }

    void OnTipStartDialogFinished() {
        inputShieldGo.SetActive(true);
        ChangeStatus(EmMyStatus.upDragDelay);
    }

    void OnAnimationFinished() {
        inputShieldGo.SetActive(false);
        if (tipEndDialogID > 0) {
            DialogueLogic.PlayDialog(tipEndDialogID, false, OnTipEndDialogFinished);
        } else {
            OnTipEndDialogFinished();
        }
    }

    void OnTipEndDialogFinished() {
        FinishBgDragTip();
    }

    void FinishBgDragTip() {
        isPlaying = false;
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BgDragTipAnimationFinished, 0);
    }

    enum EmMyStatus {
        none,
        upDragDelay,
        upDragging,
        downDragDelay,
        downDragging,
        backDragDelay,
        backDragging,
        finishDelay,
    }
}
