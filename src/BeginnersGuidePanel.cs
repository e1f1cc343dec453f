/*
 * Drives the beginner-guide overlay for whichever guide step BeginnersGuideLogic reports as
 * current. SetGuide records the step template and either shows it at once or sets a countdown,
 * which Update runs down before calling ShowGuide. ShowGuide turns on the background mask, may
 * start a guide dialogue, and hands the template to the pointer. A background click either
 * finishes a non-forced step or plays a focus effect scaled to the pointer's distance from the
 * farthest screen corner. The static instance is set on open and cleared on close, so it is null
 * while the panel is closed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeginnersGuidePanel : UIPanelCtrlBase
{
    public static BeginnersGuidePanel instance;

    public GuidePointerCtrl guidePointer;
    public GuideFocusEffect focusEffect;

    public GameObject maskBg;

    public GameObject skipBtnLeft;
    public GameObject skipBtnRight;

    /// <summary>
    /// Seconds left before ShowGuide runs for curGuideTmpl; zero or less means no show is pending.
    /// </summary>
    private float countdown;
    /// <summary>
    /// Template last accepted by SetGuide; repeat calls with the same reference are ignored.
    /// </summary>
    private BeginnersGuideTemplateVO curGuideTmpl;

    private List<int> SkipBtnRightBottonGuideTempId = new List<int>() { 14, 21, 22, 26, 27, 45, 80 };
    private int templateId;

    void Update()
    {
        if (countdown > 0)
        {
            countdown -= Time.deltaTime;
            // Fires once when the countdown crosses zero, e.g. openArgument2 1500 gives 1.5 s and
            // then one ShowGuide call.
            if (countdown <= 0)
            {
                ShowGuide(curGuideTmpl);
            }
        }
    }

    // 界面的生命周期
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        focusEffect.Stop();
        SetGuide(BeginnersGuideLogic.GetCurGuideTemplate());
    }

    protected override void _OnClose()
    {
        instance = null;
        if (guidePointer != null)
        {
            guidePointer.OnClose();
        }

        // While a countdown is still pending the template is kept, so reopening with the same step
        // makes SetGuide return early and the remaining countdown carries on instead of
        // restarting.
        if (countdown <= 0)
        {
            curGuideTmpl = null;
        }

        ResetSkipBtn();
    }

    // api
    public void SetGuide(BeginnersGuideTemplateVO tmpl)
    {
        if (tmpl == null)
        {
            Debug.Log("guideTmpl is null");
            return;
        }
        // Same reference means no change, so an active countdown or dialogue is not restarted.
        if (tmpl == curGuideTmpl)
        {
            return;
        }
        curGuideTmpl = tmpl;

        // Dialogue-style steps always wait: openArgument2 is milliseconds (2000 gives 2 s), and
        // zero or less becomes 0.001 s so ShowGuide runs on the next Update instead of now; mask
        // and pointer stay hidden meanwhile.
        if (tmpl.presentation == (int)EmGuidePresentation.Dialogue)
        {
            if (tmpl.openArgument2 > 0)
            {
                countdown = tmpl.openArgument2 / 1000f;
            }
            else
            {
                countdown = 0.001f;
            }
            maskBg.SetActive(false);
            guidePointer.gameObject.SetActive(false);
        }
        else if (tmpl.openArgument2 > 0 && tmpl.openEvent != (int)EmGuideEvent.DialogueFinished)
        {
            // 显示之前需要倒计时
            countdown = tmpl.openArgument2 / 1000f;
            // Other steps with a delay also wait, except those opened by the DialogueFinished
            // event, which fall through to an immediate show.
            guidePointer.gameObject.SetActive(false);
        }
        else
        {
            // Clearing the countdown stops a show that is still pending from firing a second time
            // in Update.
            countdown = 0;
            ShowGuide(tmpl);
        }
    }

    private void ShowGuide(BeginnersGuideTemplateVO guideTmpl)
    {
        guidePointer.gameObject.SetActive(false);

        maskBg.SetActive(true);

        // Dialog_Novices steps play tipDialogID and drop the mask; other steps play GuideText only
        // when it is positive and keep the mask. isPause equal to 1 asks for a paused game.
        if (guideTmpl.presentation == (int)EmGuidePresentation.Dialog_Novices)
        {
            DialogueLogic.PlayDialog(guideTmpl.tipDialogID, guideTmpl.isPause == 1, OnDialogPlayEnd);
            maskBg.SetActive(false);
        }
        else if (guideTmpl.GuideText > 0)
        {
            // 播放对话
            DialogueLogic.PlayDialog(guideTmpl.GuideText, guideTmpl.isPause == 1, OnDialogPlayEnd);
        }

        guidePointer.gameObject.SetActive(true);
        guidePointer.SetData(guideTmpl);

        // 跳过按钮
        templateId = guideTmpl.ID;
        // Both skip buttons are hidden again for every shown step.
        ResetSkipBtn();
    }

    /// <summary>
    /// If a guide dialogue ends during battle while a settlement message is waiting, the battle
    /// result panel is opened with that message.
    /// </summary>
    private void OnDialogPlayEnd()
    {
        if (Main.IsInBattle() && BattleFieldDataCenter.battleJieSuanMsg != null)
        {
            // 新手引导对白播放完成自动弹出战斗结算
            UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel", BattleFieldDataCenter.battleJieSuanMsg);
        }
    }

    public void PlayFocusEffect()
    {
        Vector2 pointerPos = new Vector2(guidePointer.transform.localPosition.x, guidePointer.transform.localPosition.y);
        // Half extents of the UI in its own units: height from UIRoot, width scaled by screen
        // aspect.
        float UIHeightHalf = UIRoot.list[0].activeHeight * 0.5f;
        float UIWidthHalf = UIHeightHalf * Screen.width / Screen.height;

        float farthestCornerDis = 0;
        float tempVal = 0;
        // The four corners are checked by squared distance, with one square root at the end; e.g.
        // activeHeight 1080 on a 1920x1080 screen with the pointer at the origin gives
        // sqrt(960²+540²) ≈ 1101, so p ≈ 0.269.
        tempVal = new Vector2(-UIWidthHalf - pointerPos.x, UIHeightHalf - pointerPos.y).sqrMagnitude;
        if (farthestCornerDis < tempVal) farthestCornerDis = tempVal;
        tempVal = new Vector2(-UIWidthHalf - pointerPos.x, -UIHeightHalf - pointerPos.y).sqrMagnitude;
        if (farthestCornerDis < tempVal) farthestCornerDis = tempVal;
        tempVal = new Vector2(UIWidthHalf - pointerPos.x, UIHeightHalf - pointerPos.y).sqrMagnitude;
        if (farthestCornerDis < tempVal) farthestCornerDis = tempVal;
        tempVal = new Vector2(UIWidthHalf - pointerPos.x, -UIHeightHalf - pointerPos.y).sqrMagnitude;
        if (farthestCornerDis < tempVal) farthestCornerDis = tempVal;

        float p = Mathf.Sqrt(farthestCornerDis) / 4096;

        focusEffect.Play(p);
    }

    public void FastOpen()
    {
        // Activates the object and runs the open lifecycle directly; FastClose runs the close
        // lifecycle before deactivating.
        MUtils.SetActive(transform, true);
        _OnOpen();
    }

    public void FastClose()
    {
        _OnClose();
        MUtils.SetActive(transform, false);
    }

    // clicked
    public void ResetSkipBtn()
    {
        skipBtnLeft.SetActive(false);
        skipBtnRight.SetActive(false);
    }

    public void OnBgClicked()
    {
        BeginnersGuideTemplateVO guideTmpl = BeginnersGuideLogic.GetCurGuideTemplate();
        if (guideTmpl == null)
        {
            return;
        }

        // A non-forced step in a non-forced group closes on any background tap; otherwise the tap
        // only plays the focus effect around the pointer.
        if (guideTmpl.isForced != 1
            && !BeginnersGuideLogic.curGroup.isNewbieForcedGuide)
        {
            BeginnersGuideLogic.FinishNoneForcementGuideImmediately(); // 普通引导点击全屏上关闭
        }
        else
        {
            PlayFocusEffect();
        }
    }

    public void OnSkillBarTweenFinished()
    {
        ShowGuide(curGuideTmpl);
        // The notify is cleared after showing, so later tween ends do not show the step again.
        LevelManagerBattle.battlePanel.skillBarTweenFinishedNotify = null;
    }

    public void OnClickSkipBtn()
    {
        // 跳过动画
        BeginnersGuideLogic.WaitGuideMountNotappeared();
    }
} // end class
