/*
 * Drives the beginner-guide pointer for one guide step. SetData looks up the mount point named by
 * a template, places the pointer on it and flies the pointer there through
 * GuidePointerMoveAnimation. When that flight ends, Update counts down the finger delay and then
 * shows the click area and either the drag, waiting or tapping pointer. Input on the click area
 * arrives as the OnClickArea messages, is forwarded to the mount point's bound object and is then
 * reported to BeginnersGuideLogic as a click or a finished drag. If the mount point is not
 * registered yet, the pointer hides and waits in BeginnersGuideLogic.waitingPointerCtrl until
 * OnTargetMountPointRegistered reruns SetData.
 */
using UnityEngine;

public class GuidePointerCtrl : MonoBehaviour
{
    public BeginnersGuidePanel  guidePanel;
    public GuideTipTextCtrl     tipTextCtrl;
    public Transform            clickTransform;
    public GameObject           maskBg;
    public GameObject           guideAnimatingPointer;
    public GameObject           guideMovePointer;
    public GuidePointerDragAnimation    pointerDragAnimation;
    public GuidePointerMoveAnimation    pointerMoveAnimation;
    public GuidePointerWaitingAnimation pointerWatingAnimation;

    [HideInInspector]
    public int                  mountPointID;   //挂载点ID

    GuideMountPointCtrl         mountPoint;     //挂载点
    /// <summary>
    /// Set only for skill-drag steps whose next template names a registered mount point; while
    /// non-null, taps are ignored, the drag handlers act and Update shows the drag animation.
    /// </summary>
    GuideMountPointCtrl         dragTargetMountPoint;       //拖拽目标挂载点

    /// <summary>
    /// True when the template asked to pause; the click and drag-end handlers call Main.Resume only
    /// when this is set, pairing with the Main.Pause in SetData.
    /// </summary>
    bool needPause;
    BoxCollider maskCollider;
    float       maskBgCloseCountdown;
    Vector3     castSkillPos;
    BattleUISkillCtrl skillCtrl;

    /// <summary>
    /// Seconds left before the click area and finger appear, taken from the template's FingerDelay
    /// in milliseconds; it counts down only while the flag below is set.
    /// </summary>
    float guideAnimatingPointerDelayTime;
    bool guideAnimatingPointerAppearCountDown;

    BeginnersGuideTemplateVO guideTemp;

    /// <summary>
    /// Uses unscaled delta time, so a zero time scale does not stop the countdown. When the delay
    /// passes, one pointer style is chosen: the drag animation resumed from where SetData paused
    /// it, the waiting animation for pausing steps, or the plain tapping pointer otherwise.
    /// </summary>
    void Update()
    {
        if (guideAnimatingPointerAppearCountDown)
        {
            guideAnimatingPointerDelayTime -= Time.unscaledDeltaTime;
            if (guideAnimatingPointerDelayTime < 0.0f)
            {
                clickTransform.gameObject.SetActive(true);
                guideAnimatingPointerAppearCountDown = false;
                // An autoFocus value of 1 also plays the panel's focus effect at the moment the
                // pointer appears.
                if (guideTemp.autoFocus == 1)
                {
                    guidePanel.PlayFocusEffect();
                }
                if (dragTargetMountPoint != null)
                {
                    guideMovePointer.SetActive(true);
                    pointerDragAnimation.Resume();
                }
                else if (needPause)
                {
                    guideAnimatingPointer.SetActive(false);
                    guideMovePointer.SetActive(true);
                    pointerWatingAnimation.Play();
                }
                else
                {
                    guideAnimatingPointer.SetActive(true);
                    guideMovePointer.SetActive(false);
                }
            }
        }
    }

    public void OnClose()
    {
        // Ends any flight and unlinks the pointer so the mount point no longer holds this
        // transform.
        pointerMoveAnimation.Stop();
        if (mountPoint != null)
        {
            mountPoint.guidePointerCtrl = null;
            mountPoint                  = null;
        }
    }

    public void SetData(BeginnersGuideTemplateVO tmpl)
    {
        // The mask's BoxCollider is fetched once and cached for the drag handlers that toggle it.
        if (maskCollider == null)
        {
            maskCollider = maskBg.GetComponent<BoxCollider>();
        }

        // Cleared first so a null template leaves no stale mount point behind.
        mountPoint              = null;

        if (tmpl == null)
        {
            Debug.Log("BeginnersGuideTemplateVO is null");
            return;
        }

        guideTemp = tmpl;

        mountPoint              = BeginnersGuideLogic.GetMountPoint(tmpl.finishArgument);
        mountPointID            = tmpl.finishArgument;

        // An unregistered mount point hides the pointer and records this controller as waiting;
        // OnTargetMountPointRegistered later calls SetData again with the current template.
        if (mountPoint == null)
        {
            gameObject.SetActive(false);
            BeginnersGuideLogic.waitingPointerCtrl = this;
            Debug.LogFormat("[BeginnersGuide]mountpoint id = {0} is not exit, wait for it...", mountPointID);
            return;
        }

        // Once the mount point exists, this controller is no longer recorded as waiting.
        BeginnersGuideLogic.waitingPointerCtrl  = null;

        // A skill-drag step needs the skill in the STAET cast state; any other state reports
        // DragFinished at once and shows nothing.
        if (tmpl.presentation == (int)EmGuidePresentation.SkillDragging)
        {
            skillCtrl = mountPoint.bindOjbect.GetComponent<BattleUISkillCtrl>();
            if (skillCtrl.castState != SkillCastState.STAET)
            {
                Debug.Log("[BeginnersGuide]Skip this guide as skill is cooling down");
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DragFinished, mountPointID);
                return;
            }
        }

        // Animations from the previous step are reset before the mask is shown and the pointer
        // transform is linked to the mount point.
        pointerDragAnimation.Stop();
        pointerWatingAnimation.Stop();
        maskBgCloseCountdown    = 0.0f;
        gameObject.SetActive(true);
        maskBg.SetActive(true);
        guideAnimatingPointer.SetActive(false);
        mountPoint.guidePointerCtrl = transform;
        maskCollider.enabled = true;
        mountPoint.SetSceneGuide(tmpl.finishArgument2);

        Vector3 pointerTargetPos = Vector3.zero;

        // Position priority: the mount point's posBindObj, then its bound object, then the mount
        // point's own transform.
        if (mountPoint.posBindObj != null)
        {
            pointerTargetPos = mountPoint.posBindObj.position;
        }
        else if (mountPoint.bindOjbect != null)
        {
            pointerTargetPos = mountPoint.bindOjbect.transform.position;
        }
        else
        {
            pointerTargetPos = mountPoint.transform.position;
        }
        transform.position      = pointerTargetPos;
        tipTextCtrl.Set(tmpl);

        // The drag target is the mount point of the next guide template. The drag animation is
        // started between the two mount points and paused at once, so it only runs after Update
        // resumes it when the finger delay ends.
        if (tmpl.presentation == (int)EmGuidePresentation.SkillDragging)
        {
            var nextTmpl = BeginnersGuideLogic.GetNextGuideTemplate();
            dragTargetMountPoint = GetNextMountPoint(nextTmpl);
            if (dragTargetMountPoint != null)
            {
                pointerDragAnimation.Play(mountPoint.transform.position, dragTargetMountPoint.transform.position, mountPoint.transform, dragTargetMountPoint.transform, mountPointID);
                pointerDragAnimation.Pause();
                castSkillPos = GetPathPointPos(nextTmpl.finishArgument2);
            }
        }
        else
        {
            dragTargetMountPoint = null;
        }

        // An isPause value of 1 pauses the game until a click or a drag end completes the step.
        needPause = tmpl.isPause == 1;
        if (needPause)
        {
            Main.Pause();
        }

        // The click area stays hidden and the countdown off until the flight ends. The end
        // callback is assigned before Play, so it also fires when Play skips the flight and
        // finishes at once.
        clickTransform.gameObject.SetActive(false);
        guideAnimatingPointerAppearCountDown = false;

        // Example: FingerDelay 800 gives a delay of 0.8 seconds.
        guideAnimatingPointerDelayTime = tmpl.FingerDelay / 1000.0f;
        pointerMoveAnimation.playEndCallback = OnPointerMoveAnimaFinished;
        pointerMoveAnimation.Play(mountPoint.transform, tmpl.flySign);
    }

    //当挂载点被点击时的消息
    public void ClickMountPointMessage()
    {
        if (mountPoint != null)
        {
            // Stops the flight and unlinks the pointer before forwarding the click. towerMark
            // bindings go through InputManager.ClickTower and other bindings get an OnClick
            // message. MountPointClicked is raised even when the bound object is missing.
            pointerMoveAnimation.Interrupt();
            mountPoint.guidePointerCtrl = null;
            if (mountPoint.bindOjbect != null)
            {
                if (mountPoint.guideBindType != EmGuideBindType.towerMark)
                {
                    mountPoint.bindOjbect.SendMessage("OnClick");
                }
                else
                {
                    InputManager.ClickTower(mountPoint.bindOjbect);
                }
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.MountPointClicked, mountPointID);
        }
    }

    /// <summary>
    /// 当点击挂载点区域时
    /// </summary>
    public void OnClickAreaClick()
    {
        // During a skill drag a tap does nothing; only a completed drag advances the step.
        if (dragTargetMountPoint != null)
        {
            return;
        }

        // SendMessage is synchronous, so the bound object handles the click before the game is
        // resumed.
        ClickMountPointMessage(); 
        if (needPause)
        {
            Main.Resume();
        }
    }
        
    /// <summary>
    /// 当挂载点区域时按下时
    /// </summary>
    public void OnClickAreaPress()
    {
        if (mountPoint != null)
        {
            if (mountPoint.bindOjbect != null)
            {
                // DontRequireReceiver lets bound objects that have no OnPress handler ignore the
                // press without an error.
                mountPoint.bindOjbect.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }
        }
    }

    /// <summary>
    /// 当挂载点区域时松手时
    /// </summary>
    public void OnClickAreaRelease()
    {
        if (mountPoint != null)
        {
            if (mountPoint.bindOjbect != null)
            {
                // Sends false to end the press that OnClickAreaPress began.
                mountPoint.bindOjbect.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }
        }
    }

    /// <summary>
    /// 当挂载点区域拖拽开始
    /// </summary>
    public void OnClickAreaDragStart()
    {
        if (mountPoint != null && dragTargetMountPoint != null)
        {
            if (mountPoint.bindOjbect != null)
            {
                mountPoint.bindOjbect.SendMessage("OnDragStart");
                // The mask collider stays off for the whole drag and is turned back on in
                // OnClickAreaDragEnd.
                maskCollider.enabled = false;
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }
        }
    }

    /// <summary>
    /// 当挂载点区域拖拽结束
    /// </summary>
    public void OnClickAreaDragEnd()
    {
        if (mountPoint != null && dragTargetMountPoint != null)
        {
            if (mountPoint.bindOjbect != null)
            {
                // The game resumes before OnDragEnd reaches the bound object, and DragFinished is
                // reported after it.
                if (needPause)
                {
                    Main.Resume();
                }
                mountPoint.bindOjbect.SendMessage("OnDragEnd");
                maskCollider.enabled = true;
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DragFinished, mountPointID);
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }

            // The drag animation is stopped and hidden whether or not a bound object existed.
            pointerDragAnimation.Stop();
            pointerDragAnimation.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 当挂载点区域拖拽时
    /// </summary>
    /// <param name="delta"></param>
    public void OnClickAreaDrag(Vector2 delta)
    {
        if (mountPoint != null && dragTargetMountPoint != null)
        {
            if (mountPoint.bindOjbect != null)
            {
                // Each drag delta goes straight to the bound object.
                mountPoint.bindOjbect.SendMessage("OnDrag", delta);
            }
            else
            {
                Debug.LogError(string.Format("moutpoint id = {0}'s bindObject is null", mountPoint.id));
            }
        }
    }

    /// <summary>
    /// 当发送挂载点广播时，我们由此知道其挂载点是否初始化完成且已处于监听中
    /// </summary>
    public void OnTargetMountPointRegistered()
    {
        // Reloads the current template so SetData can look up the mount point that has now
        // registered.
        SetData(BeginnersGuideLogic.GetCurGuideTemplate());
    }

    public void OnPointerMoveAnimaFinished()
    {
        // Set as the flight's end callback in SetData; it starts the finger-delay countdown that
        // Update runs.
        guideAnimatingPointerAppearCountDown = true;
    }

    //--------------------分割线-----------------------

    GuideMountPointCtrl GetNextMountPoint(BeginnersGuideTemplateVO tmpl)
    {
        // Logs an error and returns null when there is no next template or its mount point is not
        // registered. Otherwise it also calls SetSceneGuide on the target with the next template's
        // finishArgument2.
        if (tmpl == null)
        {
            Debug.LogError("guide template is null, failed to get darg destination");
            return null;
        }
        GuideMountPointCtrl mp = BeginnersGuideLogic.GetMountPoint(tmpl.finishArgument);
        if (mp == null)
        {
            Debug.LogError(string.Format("mountPoint id = {0} is not exit, failed to Get drag destination", tmpl.finishArgument)); 
            return null;
        }
        mp.SetSceneGuide(tmpl.finishArgument2);
        return mp;
    }

    Vector3 GetPathPointPos(int finishArgument2)
    {
        // Splits the value into a sign (ten-thousands), a path id (hundreds) and a point index
        // (last two digits). Example: 10305 gives sign 1 and arg 305, so path 3 and point 5. Any
        // sign other than 1 logs an error and returns Vector3.zero.
        int sign = finishArgument2 / 10000;
        int arg = finishArgument2 - sign * 10000;

        if (sign == 1)
        {
            int pathID = arg / 100;
            int pointID = arg - pathID * 100;
            PathMark pathMark = PathfindingCenter.GetEnemyPathData(pathID);
            return pathMark.pathPointList[pointID];
        }
        else
        {
            Debug.LogError("paramater error");
            return Vector3.zero;
        }
    }
}
