/*
 * Drives the tutorial guide as a static state machine over a table of step templates. Init sorts
 * every template by group and step and cuts the list into GuideGroup index ranges, and
 * OnGuideDataReceived applies the server-saved group and step, possibly setting up an interrupted
 * group to resume. Game code then feeds events into ProcessEvent, which opens the next forced
 * group or an 8000+function group, shows the current step, or advances it through
 * TryFinishGuideStep, saving forced progress to the server. curGroup and interruptRecoveryGroup
 * are shared by these calls, and while interruptRecoveryGroup is set its step is the one shown and
 * advanced. Queued new-function tips, camera moves, dialogues and the level-up panel all hold back
 * ShowGuide until they end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  新手指引代码（与指引表配合使用）
/// <para>1.指引系统可以作用到绝大部分界面之上（除了登陆，过场动画，游戏内战斗）</para>
/// <para>2.指引分为强制指引与非强制指引（Group.ID == 8000 or 8000 + FunctionID）强制指引与玩家等级无关</para>
/// </summary>
public static class BeginnersGuideLogic
{
    public const bool ENABLE_LOG = true;
    public const string LOG_PREFIX = "[BeginnersGuide]";

    /// <summary>
    /// 是否开启紫色英雄强制指引
    /// </summary>
    public static bool isFirstPurpleHeroGuideEnable = false;

    #region 指引挂载点

    /// <summary>
    /// 指引挂载点字典
    /// </summary>
    private static Dictionary<int, GuideMountPointCtrl> mountPointDict = new Dictionary<int, GuideMountPointCtrl>();
    /// <summary>
    /// 注册一个指引挂载点
    /// </summary>
    /// <param name="id"></param>
    /// <param name="ctrl"></param>
    public static void RegisterMountPoint(int id, GuideMountPointCtrl ctrl)
    {
        // A duplicate id is only logged, so the caller's controller is not stored and will not be
        // returned by GetMountPoint.
        if (!mountPointDict.ContainsKey(id))
        {
            mountPointDict.Add(id, ctrl);

            // A pointer that was shown before its target existed waits here; registering the
            // matching id wakes it up.
            if (waitingPointerCtrl != null && waitingPointerCtrl.mountPointID == id)
            {
                if (BeginnersGuidePanel.instance != null)
                {
                    waitingPointerCtrl.OnTargetMountPointRegistered();
                    Debug.LogFormat("[BeginnersGuide]mountPoint id = {0} is appeared, stop waiting.", id);
                }
                else
                    Debug.LogFormat("[BeginnersGuide]mountPoint id = {0} is appeared, but panel is closed", id);
                // Cleared whether or not the panel was open, so a later registration of the same
                // id will not wake the pointer again.
                waitingPointerCtrl = null;
            }
        }
        else
            Debug.LogWarning("[BeginnersGuide]MountPoint id = " + id + "has registered");
    }
    /// <summary>
    /// 注销一个指引挂载点
    /// </summary>
    /// <param name="id"></param>
    public static void UnregisterMountPoint(int id)
    {
        // Unknown ids are only logged, so unregistering twice does no harm to the dictionary.
        if (mountPointDict.ContainsKey(id))
            mountPointDict.Remove(id);
        else
            Debug.LogWarning("MountPoint id = " + id + "is not registered");
    }
    /// <summary>
    /// 获取已挂载的挂载点实例
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static GuideMountPointCtrl GetMountPoint(int id)
    {
        // Returns null for ids that were never registered or were already unregistered.
        if (mountPointDict.ContainsKey(id))
            return mountPointDict[id];
        return null;
    }
    #endregion

    #region 门派特效守关御魂引导
    public const int MINOLORLOG_WAVE1_ID = 10205;
    #endregion

    #region 新手引导
    public const int NEWBE_WAVE2_ID = 100001;
    public const int NEWBE_WAVE3_ID = 10101;
    public const int NEWBE_WAVE4_ID = 10102;
    public const int NEWBE_WAVE5_ID = 10103;
    #endregion

    /// <summary>
    /// 背包指引消耗品
    /// </summary>
    public const int BAG_GUIDE_FIRSTITEMID = 10016;

    /// <summary>
    /// 第三个英雄战斗指引组ID
    /// </summary>
    public const int SENDHERO_THIRD_GROUP_ID = 360;
    /// <summary>
    /// 第三个英雄战斗指引步骤最小ID
    /// </summary>
    public const int SENDHERO_THIRD_STEP_ID_MIN = 1;
    /// <summary>
    /// 第三个英雄战斗指引步骤最大ID
    /// </summary>
    public const int SENDHERO_THIRD_STEP_ID_MAX = 3;

    /// <summary>
    /// 副本阵型挂点
    /// </summary>
    public static List<int> FbFomationPanelGuideId = new List<int>()
    {
        9011,
        9012,
        9013
    };

    /// <summary>
    /// UIBattlePanel指引挂点
    /// </summary>
    public static List<int> UIBattlePanelGuideId = new List<int>()
    {
        500101,
        500202,
        500303
    };

    public const int GUIDEGROUPID_ROLEFREE = 350;
    public const int GUIDESTEPID_ROLEFREE = 5;

    /// <summary>
    /// 战役模块解锁group和step
    /// </summary>
    public const int GUIDEGROUPID_NEWWAVE = 120;
    public const int GUIDESTEPID_NEWWAVE = 1;

    public const bool ShowGuideSkipBtn = false;

    #region 引导数据
    /// <summary>
    /// Server-loaded progress: step holds a group ID and detailedStep a step within it. Most
    /// methods read it without a null check, so OnGuideDataReceived must run before ProcessEvent
    /// can reach them.
    /// </summary>
    public static GC_Load_Newguide_Msg guideData = null;
    /// <summary>
    /// Filled once by Init and kept sorted by group then step; GuideGroup indices all point into
    /// this list.
    /// </summary>
    public static List<BeginnersGuideTemplateVO> allGuideStepList = new List<BeginnersGuideTemplateVO>();
    /// <summary>
    /// One entry per distinct group ID in the table, built by Init.
    /// </summary>
    public static Dictionary<int, GuideGroup> guideGroupDict = new Dictionary<int, GuideGroup>();
    /// <summary>
    /// Groups with ID below 8000, in ascending group order; the position in this list is what
    /// TryOpenGuide treats as the forced guide order.
    /// </summary>
    public static List<GuideGroup> forcedGuideGroupList = new List<GuideGroup>();

    /// <summary>
    /// 开启新功能指引队列
    /// </summary>
    public static Queue<NewFunctionTemplateVO> openedNewFunctionQueue = new Queue<NewFunctionTemplateVO>();

    /// <summary>
    /// 当前等待的指针控制器
    /// </summary>
    public static GuidePointerCtrl waitingPointerCtrl = null;
    /// <summary>
    /// 当前引导组
    /// </summary>
    public static GuideGroup curGroup = null;
    /// <summary>
    /// 中断恢复引导组
    /// </summary>
    public static GuideGroup interruptRecoveryGroup = null;
    #endregion

    #region 其他数据
    static bool isInited = false;
    /// <summary>
    /// Set by PauseGuide when the panel is closed for a dialogue or tip; ShowGuide clears it when
    /// it reopens the panel.
    /// </summary>
    static bool isPaused = false;
    /// <summary>
    /// True from the start of an automatic camera move until the CameraAutoMoveFinished event;
    /// ShowGuide and ShowOpenNewFunctionTip both wait while it is set.
    /// </summary>
    static bool isMovingCamera = false;
    /// <summary>
    /// Remembers the last function ID the camera was moved for, so MoveCamera(int) moves at most
    /// once per function until OnGuideDataReceived resets it to 0.
    /// </summary>
    static int hasMovedCameraForFuncId = 0;
    /// <summary>
    /// Set by OnLogout and cleared by OnGuideDataReceived; while set ProcessEvent ignores every
    /// event.
    /// </summary>
    static bool hasLogout = false;
    /// <summary>
    /// 新手引导是否结束（所有）
    /// </summary>
    static bool isAllFinished = false;
    static bool isAllJustFinished = false;
    #endregion

    /// <summary>
    /// Must run before guide data is used; repeated calls return early, so the table is only split
    /// once.
    /// </summary>
    public static void Init()
    {
        if (isInited)
            return;

        allGuideStepList.AddRange(BeginnersGuideTemplateVODataCenter.instance.array);
        // Sorting makes each group's steps contiguous, which the run-splitting loop below depends
        // on, and puts forced groups (below 8000) ahead of the rest.
        allGuideStepList.Sort(GuideTemplateCompare);
        // Counts groups, not steps. Because forced groups sort first, a forced group's groupIndex
        // equals its position in forcedGuideGroupList.
        int index = 0;
        for (int i = 0; i < allGuideStepList.Count; i++)
        {
            BeginnersGuideTemplateVO tmpl = allGuideStepList[i];
            GuideGroup guideGroup = new GuideGroup();
            guideGroup = new GuideGroup();
            guideGroup.groupID = tmpl.groupID;
            guideGroup.groupIndex = index++;
            guideGroup.firstStepIndex = i;
            guideGroup.curStepIndex = i;
            guideGroup.isNewbieForcedGuide = guideGroup.groupID < 8000;
            guideGroup.functionID = tmpl.functionID;
            // Advances i to the first template of the next group; the step back below leaves i on
            // this group's last template, so the outer i++ starts the next group. Example: group
            // IDs [10,10,10,20,20] give group 10 with indices 0..2 and group 20 with indices 3..4.
            for (i += 1; i < allGuideStepList.Count; i++)
            {
                if (allGuideStepList[i].groupID != guideGroup.groupID)
                    break;
            }
            i -= 1;
            guideGroup.lastStepIndex = i;
            // Dictionary.Add throws on a duplicate key, but after sorting a group ID can only
            // start one run.
            guideGroupDict.Add(guideGroup.groupID, guideGroup);

            if (guideGroup.isNewbieForcedGuide)
                forcedGuideGroupList.Add(guideGroup);
        }
        isInited = true;
    }
    /// <summary>
    /// 按group与步骤排序
    /// </summary>
    /// <param name="d1"></param>
    /// <param name="d2"></param>
    /// <returns></returns>
    public static int GuideTemplateCompare(BeginnersGuideTemplateVO d1, BeginnersGuideTemplateVO d2)
    {
        // Orders by groupID first and then by stepID, for example (10,2) before (10,3) before
        // (20,1).
        if (d1.groupID > d2.groupID)
            return 1;
        if (d1.groupID == d2.groupID)
        {
            if (d1.stepID > d2.stepID)
                return 1;
            if (d1.stepID == d2.stepID)
                return 0;
            return -1;
        }
        return -1;
    }
    /// <summary>
    /// 接受新手引导数据
    /// </summary>
    /// <param name="msg"></param>
    public static void OnGuideDataReceived(GC_Load_Newguide_Msg msg)
    {
        // Every piece of session state is reset, so receiving data again, as after a re-login,
        // starts from a clean state.
        hasLogout = false;
        curGroup = null;
        interruptRecoveryGroup = null;
        isPaused = false;
        isMovingCamera = false;
        isFirstPurpleHeroGuideEnable = false;
        isAllFinished = false;
        isAllJustFinished = false;
        hasMovedCameraForFuncId = 0;
        openedNewFunctionQueue.Clear();

        guideData = msg;

        if (!isInited)
            Init();

        //if a wave is not finished, guide data is invalid
        if (!IsNewbeWaveFinished())
        {
            // Changed only locally: with step 0, TryOpenGuide later starts from the first forced
            // group.
            guideData.step = 0;
            isAllFinished = false;
        }
        else
        {
            GuideGroup guideGroup;
            // A saved group ID that is not in the table is treated as having finished every guide.
            if(!guideGroupDict.TryGetValue(guideData.step, out guideGroup))
            {
                isAllFinished = true;
                return;
            }

            //last step
            if (guideGroup.groupIndex == forcedGuideGroupList.Count-1 && guideData.detailedStep >= guideGroup.stepCount + 1)
            {
                isAllFinished = true;
                return;
            }

            //if this sub guide has never played, force play it from beginning
            if (guideData.detailedStep == 0)
                guideData.detailedStep = 1;

            //if this sub guide is interrupted by other guide, recover both
            
            BeginnersGuideTemplateVO tmpl = null;

            // For detailedStep 1 the first template of the group is checked; for a higher saved
            // step the template one before it is checked. Example: firstStepIndex 40 and
            // detailedStep 3 read index 41.
            if (guideData.detailedStep <= 1)
                tmpl = GetGuideTemplateVOByIndex(guideGroup.firstStepIndex + guideData.detailedStep - 1);
            else
                tmpl = GetGuideTemplateVOByIndex(guideGroup.firstStepIndex + guideData.detailedStep - 2);  

            // The saved step only resumes as an interruption when its template names both the
            // interrupted group (stopGuideID) and the point to continue at (goOnID); otherwise
            // curGroup stays null and TryOpenGuide picks up later.
            if (tmpl == null || tmpl.stopGuideID == 0 || tmpl.goOnID == 0)
                return;
            //get current guide
            GuideGroup continueGuide = guideGroupDict[tmpl.goOnID / 100];
            continueGuide.curStepIndex = continueGuide.firstStepIndex + tmpl.goOnID % 100 - 1;
            Debug.LogFormat("[BeginnersGuide]guide id = {0}, curStep = {1} is interrupted", guideData.step, guideData.detailedStep);
            curGroup = continueGuide;
            Debug.Log("[BeginnersGuide]Recover to: " + curGroup.ToString());

            //interrupted content
            interruptRecoveryGroup = guideGroupDict[tmpl.stopGuideID];
            // The interrupted group is replayed from its first step, and it takes priority over
            // curGroup until it finishes.
            interruptRecoveryGroup.curStepIndex = interruptRecoveryGroup.firstStepIndex;
            Debug.Log("[BeginnersGuide]Set InterruptRecoveryGuide: " + interruptRecoveryGroup);
            isAllFinished = false;
        }
    }
    /// <summary>
    /// 仅在服务器上保存指引状态
    /// </summary>
    public static void SetCurGuideStatusOnSvr(int groupID, int stepID)
    {
        // Updates the local copy too, so IsPlayerFree and TryOpenGuide see the new position
        // without waiting for the server.
        guideData.step = groupID;
        guideData.detailedStep = stepID;
        NewguideCGMessage.CG_Sync_Newguide(groupID, stepID, true);
        Debug.Log(string.Format("Set Guide Status: {0}, (step: {1})", groupID, stepID));
    }
    /// <summary>
    /// 向服务器保存学习进度
    /// </summary>
    public static void SaveCurGuideSatusToSvr()
    {
        // curGroup must be set. Groups from 8000 up are not saved, so after a restart the server
        // still points at the last forced group.
        if (!curGroup.isNewbieForcedGuide)
        {
            Debug.LogFormat("[BeginnersGuide]Guide is not forced newbie guide, don't save on server, groupID = {0}, curStep = {1}", curGroup.groupID, curGroup.curStep);
            return;
        }
        guideData.step = curGroup.groupID;
        guideData.detailedStep = curGroup.curStep;
        NewguideCGMessage.CG_Sync_Newguide(curGroup.groupID, guideData.detailedStep, true);
        TDDebug.LogNewGuide("发送 GroupId=" + curGroup.groupID + " Step=" + guideData.detailedStep, DebugLevel.Info);
        Debug.LogFormat("[BeginnersGuide]Save Guide Status: {0} (step: {1})", curGroup.ToString(), guideData.detailedStep);
    }
    /// <summary>
    /// 处理事件说明：
    /// 首先试图开启指引，然后试图开启新功能
    /// 指引有优先权，指引关闭之后再提示
    /// The entrance of all logic.
    /// </summary>
    /// <param name="e"></param>
    /// <param name="arg"></param>
    public static void ProcessEvent(EmGuideEvent e, int arg = 0)
    {
        // Events that arrive before Init or after logout are dropped and not cached.
        if (!isInited || hasLogout)
            return;

        // The tip is queued before any guide handling, so ShowGuide below sees a non-empty queue
        // and holds back while in the city.
        if (e == EmGuideEvent.NewFunctionOpened)
            TryOpenNewFunction(e, arg);

        //没有引导的话试图开启引导
        if (curGroup == null)
        {
            // If a group opens here, TryOpenGuide has already shown its first step, so the rest of
            // the handling is skipped for this event.
            TryOpenGuide(e, arg);
            if (curGroup != null)
                return;
        }

        BeginnersGuideTemplateVO curGuideTemplate = GetCurGuideTemplate();
        if (curGuideTemplate != null)
        {
            //是否满足播放当前指引的条件
            if ((curGuideTemplate.openEvent == (int)EmGuideEvent.GuideTriggeredByNewbeEvent && curGuideTemplate.openArgument <= arg && curGuideTemplate.openEvent == (int)e) ||
                (curGuideTemplate.openEvent != (int)EmGuideEvent.GuideTriggeredByNewbeEvent && curGuideTemplate.openArgument == arg && curGuideTemplate.openEvent == (int)e)
                )
            {
                ShowGuide();
                Debug.Log("[BeginnersGuide]Conditon is OK, show guide step");
            }
            else
            {
                //是否结束当前指引
                TryFinishGuideStep(e, arg);
            }
        }

        // After the step checks, some events resume display: they first try the queued tip and
        // then the guide, which waits while a tip is pending.
        switch (e)
        {
            case EmGuideEvent.EnterCity:
                ShowOpenNewFunctionTip();
                ShowGuide();
                break;
            case EmGuideEvent.NewFunctionOpenTipFinished:
                ShowGuide();
                break;
            case EmGuideEvent.CameraAutoMoveFinished:
                isMovingCamera = false;
                ShowOpenNewFunctionTip();
                ShowGuide();
                break;
            case EmGuideEvent.DialoguePlayStarted:
                // Closes the panel and sets isPaused, so the next ShowGuide reopens it.
                PauseGuide();
                break;
            case EmGuideEvent.LevelUpNotePanelOpened:
                break;
            case EmGuideEvent.LevelUpNotePanelClosed:
                ShowOpenNewFunctionTip();//提示显示后，由GUI发送消息进行
                ShowGuide();
                break;
            case EmGuideEvent.LoadingFinish:
                ShowOpenNewFunctionTip();
                ShowGuide();
                break;
            case EmGuideEvent.BgDragTipAnimationFinished:
                ShowGuide();
                break;
        }
    }
    /// <summary>
    /// 开启新功能指引结束，开启下一个新功能指引
    /// 当新功能指引队列为空时，发送事件新功能指引结束
    /// </summary>
    public static void OnNewFunctionTipFinished()
    {
        // Requires the queue to hold the tip just shown; Queue.Dequeue throws on an empty queue.
        openedNewFunctionQueue.Dequeue();
        if (openedNewFunctionQueue.Count == 0)
        {
            // Sending this event lets the paused guide step appear again through ProcessEvent.
            ProcessEvent(EmGuideEvent.NewFunctionOpenTipFinished, 0);
            Debug.Log("All open function tip finished!!!");
            UIPanelManagerLocal.instance.ClosePanel("City/OpenNewFunctionPanel");
        }
        else
            ShowOpenNewFunctionTip();
    }
    public static void TryOpenNewFunction(EmGuideEvent e, int arg)
    {
        // The event argument is the new function's ID.
        int newFunctionID = arg;
        NewFunctionTemplateVO tmpl = NewFunctionTemplateVODataCenter.GetTemplateVO(newFunctionID, false);
        if (tmpl == null)
        {
            // Missing templates with IDs of 500 or more return without logging.
            if (arg < 500)
                Debug.LogErrorFormat("NewFunctionTemplateVO id = {0} is not found", newFunctionID);
            return;
        }

        // Functions marked for a prompt wait in the queue for the tip panel; the rest are unlocked
        // right away on the main city UI, and only when that panel exists.
        if (tmpl.isPrompt == 1)
        {
            openedNewFunctionQueue.Enqueue(tmpl);
            ShowOpenNewFunctionTip();
        }
        else
        {
            if (MainCityUIPanel.instance != null)
            {
                MainCityUIPanel.instance.EnableFunctionBtn(newFunctionID, true, true);
                SceneUIPanel.instance.UnlockBuilding(newFunctionID);
            }
        }
    }
    /// <summary>
    /// 开启引导
    /// </summary>
    /// <param name="e"></param>
    /// <param name="arg"></param>
    public static void TryOpenGuide(EmGuideEvent e, int arg)
    {
        // No new group opens while an interrupted group is being replayed.
        if (interruptRecoveryGroup != null)
        {
            Debug.LogFormat("[BeginnersGuide]Refuse to open new guide because interruptRecoveryGroup is exited");
            return;
        }

        if (curGroup != null)
        {
            return ;
        }

        GuideGroup guideGroup = null;

        //search next forced guide
        int index = forcedGuideGroupList.Count;
        if (guideData.step == 0)
            index = 0;
        else
        {
            guideGroupDict.TryGetValue(guideData.step, out guideGroup);
            if (guideGroup != null)
                index = guideGroup.groupIndex + 1;
            guideGroup = null;
        }
        if (index < forcedGuideGroupList.Count)
        {
            guideGroup = forcedGuideGroupList[index];
            BeginnersGuideTemplateVO tmpl = allGuideStepList[guideGroup.firstStepIndex];
            // Only that one next forced group is checked, against its first step, with
            // openArgument2 passed as the second argument for hero checks.
            if (CouldOpenGuide(tmpl, e, arg, tmpl.openArgument2))
            {
                guideGroup.curStepIndex = guideGroup.firstStepIndex;
                SetCurGroup(guideGroup);
                ShowGuide();
            }
        }

        //search not forced guide
        if (curGroup == null && e == EmGuideEvent.NewFunctionOpened)
        {
            // Non-forced groups are found by function ID, e.g. function 45 opens group 8045 if the
            // table has it, and they open only when no forced group did.
            int notForcedGuideId = 8000 + arg;
            if (guideGroupDict.TryGetValue(notForcedGuideId, out guideGroup))
            {
                guideGroup.curStepIndex = guideGroup.firstStepIndex;
                SetCurGroup(guideGroup);
                ShowGuide();
                Debug.Log("[BeginnersGuide]opened a not forced guide");
            }
        }
    }
    /// <summary>
    /// 尝试结束当前指引步骤
    /// </summary>
    /// <param name="e"></param>
    /// <param name="arg"></param>
    public static void TryFinishGuideStep(EmGuideEvent e, int arg)
    {
        // Does nothing unless a group is active.
        if (curGroup == null)
            return;

        bool isFinished = false;
        BeginnersGuideTemplateVO curStepTmpl = GetCurGuideTemplate();
        bool fdPointerDragEvent = false;

        // A finished drag completes any current step, whatever its finishEvent.
        if (e == EmGuideEvent.DragFinished)
        {
            fdPointerDragEvent = true;
        }
        else if (curStepTmpl.finishEvent == (int)e)
        {
            // BattleResourcesChanged completes the step once arg reaches finishArgument; other
            // events need an exact match.
            if (e == EmGuideEvent.BattleResourcesChanged)
                fdPointerDragEvent = (curStepTmpl.finishArgument <= arg);
            else
                fdPointerDragEvent = (curStepTmpl.finishArgument == arg);
        }

        if (fdPointerDragEvent)
        {
            //非强制后续指引或者打断指引
            if (interruptRecoveryGroup != null)
            {
                // While replaying an interruption only that group advances, and its progress is
                // not saved.
                interruptRecoveryGroup.curStepIndex++;
                isFinished = true;
            }
            else
            {
                // A drag moves curGroup two steps in total, saving after each.
                if (e == EmGuideEvent.DragFinished)
                {
                    curGroup.curStepIndex++;
                    SaveCurGuideSatusToSvr();
                }

                curGroup.curStepIndex++;
                SaveCurGuideSatusToSvr();
                isFinished = true;
            }
        }

        if (!isFinished)
            return;

        //强制结束对话
        if (curStepTmpl.GuideText >= 0 && DialogueLogic.curDialogue != null && DialogueLogic.curDialogue.dialogueID == curStepTmpl.GuideText)
        {
            DialogueLogic.FinishDialogImmediatly(false);
        }

        //打开或关闭面板
        if (!string.IsNullOrEmpty(curStepTmpl.panelToClose))
        {
            // Panel names containing "Global" go through the global panel manager, all others
            // through the local one.
            if (curStepTmpl.panelToClose.Contains("Global"))
                UIPanelManagerGlobal.instance.ClosePanel(curStepTmpl.panelToClose);
            else
                UIPanelManagerLocal.instance.ClosePanel(curStepTmpl.panelToClose);
        }
        if (!string.IsNullOrEmpty(curStepTmpl.panelToOpen))
        {
            if (curStepTmpl.panelToOpen.Contains("Global"))
                UIPanelManagerGlobal.instance.OpenPanel(curStepTmpl.panelToOpen);
            else
                UIPanelManagerLocal.instance.OpenPanel(curStepTmpl.panelToOpen);
        }

        //do some preparations
        if (interruptRecoveryGroup != null)
        {
            // isFinished is read after the step was advanced above, so it reports whether the step
            // just completed was the group's last.
            if (interruptRecoveryGroup.isFinished)
            {
                Debug.Log("[BeginnersGuide]InterruptRecoveryGroup finished: " + interruptRecoveryGroup);

                //回复中断指引：非强制新手指引
                interruptRecoveryGroup = null;
                // Saves curGroup, which is the resume point chosen in OnGuideDataReceived, now
                // that the interruption is over.
                SaveCurGuideSatusToSvr();

                ShowGuide();
            }
            else
            {
                curStepTmpl = GetCurGuideTemplate();
                // A step opened by GuideTriggeredByGuide shows at once; any other step hides the
                // panel until its open event arrives through ProcessEvent.
                if (curStepTmpl.openEvent == (int)EmGuideEvent.GuideTriggeredByGuide)
                    ShowGuide();
                else
                {
                    CloseGuidePanel();
                    Debug.Log("[BeginnersGuide]Canno show guide step immediately (A)");
                }
            }
        }
        else
        {
            if (!curGroup.isFinished)
            {
                curStepTmpl = GetCurGuideTemplate();
                if (curStepTmpl.openEvent == (int)EmGuideEvent.GuideTriggeredByGuide)
                    ShowGuide();
                else
                {
                    CloseGuidePanel();
                    Debug.Log("[BeginnersGuide]Canno show guide step immediately (B)");
                }
            }
            else
            {
                //finish
                if (curGroup.groupID == 8045)
                    isFirstPurpleHeroGuideEnable = false;

                Debug.LogFormat("[BeginnersGuide]Group id = {0} finished!!!", curGroup.groupID);

                // Only the last group in forcedGuideGroupList ends the whole tutorial.
                if (curGroup.isNewbieForcedGuide && curGroup.groupIndex + 1 >= forcedGuideGroupList.Count)
                {
                    isAllFinished = true;
                    OnAllBeginnersGuideFinished();
                    Debug.LogFormat("[BeginnersGuide]Beginners guide is ALL FINISHED!!!");
                }

                // Cleared before TryOpenGuide, which returns early while curGroup is set; the
                // FinishGuide event lets the next group open straight away.
                curGroup = null;
                //try to open other group
                TryOpenGuide(EmGuideEvent.FinishGuide, guideData.step);
                if (curGroup == null)
                    CloseGuidePanel();

                ResetGuidePanelSkip();
            }
        }
    }
    /// <summary>
    /// 显示新功能开启提示
    /// </summary>
    public static void ShowOpenNewFunctionTip()
    {
        // The checks below leave the tip queued; a later event such as EnterCity,
        // LevelUpNotePanelClosed or CameraAutoMoveFinished retries it.
        if (openedNewFunctionQueue.Count == 0)
            return;//all tips has showed

        if (!Main.IsInCity())
            return;//show tip in city only

        if (isMovingCamera)
            return;//waiting for camera moving finished

        if (LevelUpNotePanel.isOpened)
            return;//level up note panel has opened

        if (FbSaoDangResultpanel.isOpened)
            return;//升级界面延迟刷新结束弹窗延迟打开

        //show open function tip
        NewFunctionTemplateVO tmpl = GetCurNewFunctionTip();
        //move camera to target building
        if (MoveCamera(tmpl.ID))
        {
            isMovingCamera = true;
            Debug.Log("[BeginnersGuide]Moving Camera");
            return;
        }
        //open function tip
        UIPanelManagerLocal.instance.OpenPanel("City/OpenNewFunctionPanel");
        // The guide panel is hidden while the tip shows and comes back with the
        // NewFunctionOpenTipFinished event.
        PauseGuide();
    }
    /// <summary>
    /// 显示指引
    /// </summary>
    public static void ShowGuide()
    {
        // Uses the interrupted group's step when one is set, otherwise curGroup's.
        BeginnersGuideTemplateVO tmpl = GetCurGuideTemplate();
        if (tmpl == null)
            return;

        if (tmpl.presentation == 2)//空指引
        {
            Debug.Log("[BeginnersGuide]This guide step is empty, nothing to show");
            // The step stays current and only the panel is hidden, so the step can still be
            // finished by its event.
            CloseGuidePanel();
            return;
        }

        // Each of these waits returns without changing state; the event that ends the wait calls
        // ShowGuide again through ProcessEvent.
        if (DialogueLogic.IsPlaying())
            return;//wait dialigue finished

        if (LevelUpNotePanel.isOpened)
            return;//wait

        if (GuideBgDragTipAnimation.isPlaying)
            return;//wait

        if (isMovingCamera)
            return;//waiting for camera moving finished

        // Pending tips come first, but only in the city, where ShowOpenNewFunctionTip can show
        // them.
        if (openedNewFunctionQueue.Count > 0 && Main.IsInCity())
        {
            Debug.Log("[BeginnersGuide]there is open function tip to show, delayed");
            return;
        }

        //判断是否需要继续播放
        if (isPaused)
        {
            isPaused = false;
            OpenGuidePanel();
            if (tmpl.MainUIMove != 0)
                MoveCamera(new Vector3(tmpl.MainUIMove, 0f, 0f));
        }
        else
        {
            OpenGuidePanel();
            if (tmpl.MainUIMove != 0)
                MoveCamera(new Vector3(tmpl.MainUIMove, 0f, 0f));
        }
    }
    private static void OnAllBeginnersGuideFinished()
    {
        // Sends a tracking event once the last forced group finishes.
        AdjustUtil.GetInstance().TrackEvent("af_tutorial_completion");
    }
    /// <summary>
    /// 跳过剩下的所有强制指引
    /// </summary>
    public static void WaitGuideMountNotappeared()
    {
        // Logs the skipped position only when a step is current, then tells the server 999, 999
        // and clears local state so nothing reopens.
        BeginnersGuideTemplateVO tmpl = GetCurGuideTemplate();
        if (tmpl != null)
        {
            string message = "Skip Guide: PlayerKey:{0}, GuideGroupId:{1}, GuideStep:{2}";
            string content = string.Format(message, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, tmpl.groupID, tmpl.stepID);
            MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.BeginnerGuide, content);
        }
        NewguideCGMessage.CG_Sync_Newguide(999, 999, true);

        UIPanelCtrlBase panel = UIPanelManagerGlobal.instance.GetPanelSimply("Global/BeginnersGuidePanel");
        if (panel != null)
        {
            BeginnersGuidePanel guidePanel = panel as BeginnersGuidePanel;
            if (guidePanel != null)
            {
                // The pointer animations are stopped before the panel closes.
                guidePanel.guidePointer.pointerDragAnimation.Stop();
                guidePanel.guidePointer.pointerMoveAnimation.Stop();
                guidePanel.guidePointer.pointerWatingAnimation.Stop();
            }
            UIPanelManagerGlobal.instance.ClosePanel("Global/BeginnersGuidePanel", true);
        }
        CloseDialogPanel();
        curGroup = null;
        interruptRecoveryGroup = null;
        // Marks every guide as finished locally, so BindUIObject and SendMinoLorLogLoading stop
        // acting.
        isAllFinished = true;
        if (Main.isPause) Main.Resume();
    }

    /// <summary>
    /// 斩去幽界二引导内怪物打死一波发送打开新一波对话框的统计点
    /// </summary>
    /// <param name="dialogId"></param>
    public static void SendMinoLorLogNewWarDialog(int dialogId)
    {
        // Sends the dialogue ID as the step value, only in the NEWBE_WAVE2_ID wave during PvE
        // battle.
        if (Main.waveID == NEWBE_WAVE2_ID && Main.curState == GameState.GS_BATTLE_PVE)
        {
            // Falls back to group 10 when no guide data or a zero step exists; the same fallback
            // is used by the other send methods.
            int currentGuildId = 10;
            currentGuildId = guideData != null && guideData.step > 0 ? guideData.step : currentGuildId;
            NewguideCGMessage.CG_Sync_Newguide(currentGuildId, dialogId, true);
        }
    }

    /// <summary>
    /// 斩去幽界二引导内怪物刷新发送统计点
    /// </summary>
    /// <param name="spanId"></param>
    public static void SendMinoLorLogNewWarCreatMonster(int spanId)
    {
        if (Main.waveID == NEWBE_WAVE2_ID)
        {
            int currentGuildId = 10;
            currentGuildId = guideData != null && guideData.step > 0 ? guideData.step : currentGuildId;
            NewguideCGMessage.CG_Sync_Newguide(currentGuildId, spanId, true);
        }
    }

    /// <summary>
    /// 斩去幽界一二发送统计点 怪物出生时的刷怪点
    /// </summary>
    /// <param name="spanId"></param>
    public static void SendMinoLorLogCreateMonster(int spanId)
    {
        // Sent without a wave check, unlike SendMinoLorLogNewWarCreatMonster.
        int currentGuildId = 10;//默认为斩去幽界一的统计点
        currentGuildId = guideData != null && guideData.step > 0 ? guideData.step : currentGuildId;
        NewguideCGMessage.CG_Sync_Newguide(currentGuildId, spanId, true);
    }

    public static void SendMinoLorLogLoading(int loadingStep, int isEnterBack)
    {
        // Sent only while the tutorial is not finished and data has been received.
        if (!isAllFinished && guideData != null)
        {
            int currentGuildId = 10;
            currentGuildId = guideData != null && guideData.step > 0 ? guideData.step : currentGuildId;
            // The second value joins step, detailedStep padded to 2 digits, loadingStep padded to
            // 3 and isEnterBack. Example: step 120, detailedStep 3, loadingStep 5, isEnterBack 1
            // give "120030051", parsed as 120030051.
            NewguideCGMessage.CG_Sync_Newguide(currentGuildId,
                int.Parse(string.Format("{0}{1}{2}{3}"
                    , guideData.step
                    , guideData.detailedStep.ToString().PadLeft(2, '0')
                    , loadingStep.ToString().PadLeft(3, '0')
                    ,isEnterBack)), true);
        }
    }
    #region 总体控制逻辑
    public static void PauseGuide()
    {
        // Pauses only when a group is active and the guide panel instance exists, so isPaused is
        // not set when nothing is on screen.
        if (curGroup != null && BeginnersGuidePanel.instance != null)
        {
            CloseGuidePanel();
            Debug.Log("[BeginnersGuide]PauseGuide!");
            isPaused = true;
        }
    }

    static void OpenGuidePanel()
    {
        // A panel not created yet is opened through the manager; an existing one is shown again
        // with FastOpen.
        UIPanelCtrlBase panel = UIPanelManagerGlobal.instance.GetPanelSimply("Global/BeginnersGuidePanel");
        if (panel == null)
            UIPanelManagerGlobal.instance.OpenPanelIndependent("Global/BeginnersGuidePanel");
        else
            (panel as BeginnersGuidePanel).FastOpen();
    }
    static void CloseGuidePanel()
    {//direct close guide panel, fast open error. better to close guide with fast close animation

        UIPanelCtrlBase panel = UIPanelManagerGlobal.instance.GetPanelSimply("Global/BeginnersGuidePanel");
        if (panel != null)
        {
            (panel as BeginnersGuidePanel).FastClose();
        }
    }
    static void ResetGuidePanelSkip()
    {
        // Does nothing when the guide panel has not been created.
        UIPanelCtrlBase panel = UIPanelManagerGlobal.instance.GetPanelSimply("Global/BeginnersGuidePanel");
        if (panel != null)
        {
            (panel as BeginnersGuidePanel).ResetSkipBtn();
        }
    }
    static void CloseDialogPanel()
    {
        UIPanelManagerGlobal.instance.ClosePanel("Global/DialoguePanel", true);
    }

    #endregion

    #region 数据处理
    /// <summary>
    /// 根据起点指引模板索引获取指引组
    /// </summary>
    /// <param name="startIndex"></param>
    /// <param name="groupID"></param>
    public static GuideGroup GetGuideGroup(int startIndex, int groupID)
    {
        // Scans from startIndex for the first template of groupID and measures its run; returns
        // null if it is not found. The group is new and not the instance kept in guideGroupDict,
        // and groupIndex is not set here.
        GuideGroup group = null;
        for (; startIndex < allGuideStepList.Count; startIndex++)
        {
            BeginnersGuideTemplateVO tmpl = allGuideStepList[startIndex];
            if (tmpl.groupID == groupID)
            {
                group = new GuideGroup();
                group.groupID = groupID;
                group.firstStepIndex = startIndex;
                group.curStepIndex = startIndex;
                startIndex++;
                for (; startIndex < allGuideStepList.Count; startIndex++)
                {
                    if (allGuideStepList[startIndex].groupID != groupID)
                        break;
                }
                group.lastStepIndex = startIndex - 1;
                break;
            }
        }
        return group;
    }
    public static void SetCurGroup(GuideGroup group)
    {
        // Refuses to replace a running group; callers that want to switch must clear curGroup
        // first, as TestOpenAGuide does.
        if (curGroup != null)
        {
            Debug.LogError(curGroup.ToString() + "is playing");
            return;
        }
        curGroup = group;
        Debug.Log("[BeginnersGuide]SetNewGuideGroup: " + curGroup.ToString());
        // Saves right away, though only forced groups reach the server.
        SaveCurGuideSatusToSvr();
    }
    public static void SetCurGroup(int startIndex, int groupID)
    {
        // curGroup is replaced even when a group is running; a null result from GetGuideGroup
        // makes the save call below fail.
        curGroup = GetGuideGroup(startIndex, groupID);

        SaveCurGuideSatusToSvr();
        Debug.Log("OpenDialogue: " + curGroup.ToString());
    }
    /// <summary>
    /// args[0] must be a boxed int argument; for MountPointAppearAndHaveHero args[1] is a hero ID
    /// that must already be owned. TryOpenGuide passes (arg, openArgument2).
    /// </summary>
    public static bool CouldOpenGuide(BeginnersGuideTemplateVO tmpl, EmGuideEvent e, params object[] args)
    {
        bool isOpen = false;
        // A finished drag opens any template, as it finishes any step in TryFinishGuideStep.
        if (e == EmGuideEvent.DragFinished)
        {
            isOpen = true;
        }
        else if (tmpl.openEvent == (int)e)
        {
            if (e == EmGuideEvent.BattleResourcesChanged)
                isOpen = (tmpl.openArgument <= (int)args[0]);
            else if (e == EmGuideEvent.MountPointAppearAndHaveHero)
            {
                isOpen = (tmpl.openArgument == (int)args[0]);
                if (isOpen)
                    isOpen = (HeroDataCenter.GetHeroDataByHeroId((int)args[1]) != null);
            }
            else
            {
                isOpen = (tmpl.openArgument == (int)args[0]);
            }
        }
        return isOpen;
    }
    public static BeginnersGuideTemplateVO GetGuideTemplateVOByIndex(int index)
    {
        // Out-of-range indices give null instead of throwing, which lets callers detect a group
        // index past the table.
        if (index < 0 || index >= allGuideStepList.Count)
            return null;
        return allGuideStepList[index];
    }
    public static BeginnersGuideTemplateVO GetCurGuideTemplate()
    {
        // The interrupted group is checked first, so its step replaces curGroup's while it is set.
        if (interruptRecoveryGroup != null)
            return GetGuideTemplateVOByIndex(interruptRecoveryGroup.curStepIndex);

        if (curGroup == null)
            return null;

        return GetGuideTemplateVOByIndex(curGroup.curStepIndex);
    }
    public static BeginnersGuideTemplateVO GetNextGuideTemplate()
    {
        if (interruptRecoveryGroup != null)
            return GetGuideTemplateVOByIndex(interruptRecoveryGroup.curStepIndex + 1);

        if (curGroup == null)
            return null;

        return GetGuideTemplateVOByIndex(curGroup.curStepIndex + 1);
    }
    public static NewFunctionTemplateVO GetCurNewFunctionTip()
    {
        if (openedNewFunctionQueue.Count > 0)
            return openedNewFunctionQueue.Peek();
        else
            return null;
    }
    public static bool HasNewFunctionTipToShow()
    {
        return openedNewFunctionQueue.Count > 0;
    }

    /// <summary>
    /// 继续播放当前指引
    /// 切换到下一个指引步骤
    /// </summary>
    /// <param name="stepCount"></param>
    /// <returns></returns>
    public static bool NextGuide(int stepCount)
    {
        // Advances the interrupted group; while it stays inside its range nothing is saved. Once
        // it runs past lastStepIndex it is cleared and the subtraction below cancels the addition
        // that follows, so curGroup keeps its index and is only saved.
        if (interruptRecoveryGroup != null)
        {
            interruptRecoveryGroup.curStepIndex += stepCount;
            if (interruptRecoveryGroup.curStepIndex <= interruptRecoveryGroup.lastStepIndex)
                return true;
            Debug.Log("[BeginnersGuide]InterruptRecoveryGroup finished: " + interruptRecoveryGroup);
            interruptRecoveryGroup = null;
            curGroup.curStepIndex -= stepCount;
        }

        // With no interrupted group, curGroup moves by stepCount and is saved; curGroup must not
        // be null.
        curGroup.curStepIndex += stepCount;
        SaveCurGuideSatusToSvr();
        return true;
    }
    /// <summary>
    /// 结束当前指引步骤
    /// </summary>
    /// <returns></returns>
    public static bool FinishGuideStep(int stepCount)
    {
        return NextGuide(stepCount);
    }
    /// <summary>
    /// 直接结束当前对话
    /// </summary>
    public static void FinishNoneForcementGuideImmediately()
    {
        if (curGroup == null)
            return;

        // Forced groups cannot be dropped this way; non-forced ones are cleared with no server
        // save.
        if (!curGroup.isNewbieForcedGuide)
        {
            curGroup = null;
            CloseGuidePanel();
            Debug.Log("[BeginnersGuide]Finish none forcement guide immediately");
        }
        else
            Debug.LogError("[BeginnersGuide]CurGuide is forced, can't finish it immediately");
    }

    /// <summary>
    /// 当前是否为空指引
    /// </summary>
    public static bool IsEmptyGuideStep()
    {
        BeginnersGuideTemplateVO tmpl = GetCurGuideTemplate();
        if (tmpl == null)
            return false;
        return tmpl.presentation == 2;
    }
    /// <summary>
    /// 是否有指引当前正在进行
    /// </summary>
    /// <returns></returns>
    public static bool IsPlaying()
    {
        return curGroup != null;
    }
    /// <summary>
    /// 是否经历过指引, 指引内部代码调用
    /// </summary>
    /// <returns></returns>
    public static bool HasPlayed()
    {
        // Reads the group's curStep; more than 1 means the group has moved past its first step.
        if (curGroup == null)
            return false;
        if (curGroup.curStep > 1)
            return true;
        return false;
    }
    /// <summary>
    /// 新手指引是否结束
    /// </summary>
    public static bool IsBeginnersGuideFinished()
    {
        return isAllFinished;
    }
    public static Transform GetBeginnerUIClickArea()
    {
        UIPanelCtrlBase panel = UIPanelManagerGlobal.instance.GetPanelSimply("Global/BeginnersGuidePanel");
        if (panel != null)
        {
            // Returns the focus effect's transform, or null when the panel does not exist yet.
            return (panel as BeginnersGuidePanel).focusEffect.transform;
        }
        return null;
    }


    /// <summary>
    /// 玩家有行动能力，返回true
    /// </summary>
    /// <returns></returns>
    public static bool IsPlayerFree()
    {
        // With GUIDEGROUPID_ROLEFREE 350 and GUIDESTEPID_ROLEFREE 5: step 351 gives true, 350 with
        // detailedStep 6 gives true, and 350 with detailedStep 5 gives false.
        return guideData != null && (guideData.step > GUIDEGROUPID_ROLEFREE || (guideData.step == GUIDEGROUPID_ROLEFREE && guideData.detailedStep > GUIDESTEPID_ROLEFREE));
    }

    /// <summary>
    /// 新手引导是否刚刚结束
    /// </summary>
    /// <returns></returns>
    public static bool IsBeginnersGuideJustFinished()
    {
        // True when curGroup's index is past the end of the table or its template names neither an
        // interrupted group nor a continue point.
        if (curGroup == null)
            return false;
        BeginnersGuideTemplateVO template = GetGuideTemplateVOByIndex(curGroup.curStepIndex);
        if (template == null)
            return true;
        return template.stopGuideID == 0 && template.goOnID == 0;
    }

    /// <summary>
    /// 检测新手引导模式解锁的战役是否已经通关
    /// </summary>
    /// <returns></returns>
    public static bool IsNewbeWaveFinished()
    {
        // Compares the saved group ID with 200; guideData must not be null.
        return guideData.step >= 200;
    }

    /// <summary>
    /// 获取当前无强制性指引关联功能的ID
    /// </summary>
    /// <returns></returns>
    public static int GetCurNoneForcementGuideFunctionID()
    {
        if (curGroup == null)
            return 0;
        // Reverses the 8000 + function ID rule used in TryOpenGuide, e.g. group 8045 returns 45;
        // forced groups and group 8000 itself return 0.
        if (curGroup.groupID > 8000)
            return curGroup.groupID - 8000;
        return 0;
    }

    /// <summary>
    /// 测试使用，打开某功能的指引
    /// </summary>
    /// <param name="groupID"></param>
    /// <param name="step"></param>
    public static void TestOpenAGuide(int groupID, int step)
    {
        GuideGroup guideGroup;
        if(guideGroupDict.TryGetValue(groupID, out guideGroup))
        {
            // step is 1-based: step 1 selects firstStepIndex.
            guideGroup.curStepIndex = guideGroup.firstStepIndex + step - 1;
            curGroup = null;
            SetCurGroup(guideGroup);
            ShowGuide();
        }
        else
        {
            Debug.LogErrorFormat("Group id = {0} is not found ", groupID);
        }
    }
    #endregion

    /// <summary>
    /// 根据功能ID将主UI移动到对应建筑
    /// </summary>
    /// <param name="functionID"></param>
    public static bool MoveCamera(int functionID)
    {
        // Returns true only when a camera move has started, which ShowOpenNewFunctionTip uses to
        // wait for CameraAutoMoveFinished.
        if (functionID <= 0)
            return false;

        if (functionID == hasMovedCameraForFuncId)
            return false;
        // Recorded before the building lookup, so a failed lookup is not retried for the same
        // function either.
        hasMovedCameraForFuncId = functionID;

        IrregularObject building = LevelInfo.GetInstance().GetBuildingByFunctionID(functionID);
        if (building == null)
        {
            Debug.LogFormat("[BeginnersGuide]building id = {0} is not found", functionID);
            return false;
        }
        if (building.mainCollider == null)
        {
            return false;
        }
        
        Vector3 size = building.mainCollider.size;
        Vector3 position = building.mainCollider.transform.position;
        // Builds the building's rectangle from its collider, with x at the left edge and y at the
        // top edge, to test against the camera view.
        Rect buildingRect = new Rect(position.x - size.x * 0.5f, position.y + size.y * 0.5f, size.x, size.y);
        UIScreenBackgroundDrag bgDrag = UIScreenBackgroundDrag.instance;
        Vector3 dif = bgDrag.IsInCameraView(buildingRect);
        // A negative z from IsInCameraView means the building is outside the view; the camera then
        // moves by the negated x and y offsets.
        if (dif.z < 0)//建筑不在可视区域，移动镜头
        {
            Debug.LogFormat("[BeginnersGuide]building = {0} is not in camera view, move in", building.buldingName);
            bgDrag.AutoMove(new Vector2(-dif.x, -dif.y));
            return true;
        }
        return false;
    }
    /// <summary>
    /// Moves the background to an absolute position, and only when the drag instance exists.
    /// </summary>
    public static void MoveCamera(Vector3 pos)
    {
        UIScreenBackgroundDrag bgDrag = UIScreenBackgroundDrag.instance;
        if (bgDrag != null)
            bgDrag.MoveTo(pos);
    }
    public static void EnterNewbeWave(int newbeWaveID)
    {
        // Starts the newbie wave by giving the war handler a start message built on the client.
        WarGCHandler.GC_War_Start(new GC_War_Start_Msg() { feedback = 1000, secrId = 0, waveId = newbeWaveID });
    }
    public static GC_War_End_Msg GetNewbeWaveRewards()
    {
        // Builds a won result on the client for wave NEWBE_WAVE2_ID with 3 stars and one reward of
        // 100 of the diamond item type.
        GC_War_End_Msg warEndMsg = new GC_War_End_Msg();
        warEndMsg.feedback = 1000;
        warEndMsg.star = 3;
        warEndMsg.win = 1;
        warEndMsg.waveId = NEWBE_WAVE2_ID;
        RewardsInfo rewards = new RewardsInfo();
        RewardData reward = null;
        reward = new RewardData();
        reward.rewardKind = (int)EItemType.Diamond;
        reward.rewardId = 0;
        reward.rewardCount = 100;
        rewards.rewardDataList.Add(reward);

        warEndMsg.RewardsList.Add(rewards);

        // Also sets NEWBE_WAVE3_ID as the wave whose dialogue opens next, so calling this has that
        // side effect.
        DialogueLogic.SetOpenNewWaveDlg(NEWBE_WAVE3_ID);
        return warEndMsg;
    }
    private static BeginnersGuideTemplateVO GetPostGuideIndex(GuideGroup group, ref int startIndex)
    {
        // Walks from startIndex to the end of the group and returns the first template whose
        // finishArgument2 / 10000 is 2, e.g. 20015; startIndex is left at that template's index.
        for (; startIndex <= group.lastStepIndex; startIndex++)
        {
            BeginnersGuideTemplateVO tmpl = GetGuideTemplateVOByIndex(startIndex);
            if (tmpl.finishArgument2 / 10000 == 2)
                return tmpl;
        }
        return null;
    }

    /// <summary>
    /// A stack, so cached events are replayed newest first when ExcuteCacheEvt runs.
    /// </summary>
    static Stack<KeyValuePair<EmGuideEvent, int>> guideCache = new Stack<KeyValuePair<EmGuideEvent, int>>();
    public static void CacheGuideEvt(EmGuideEvent evt, int arg)
    {
        guideCache.Push(new KeyValuePair<EmGuideEvent, int>(evt, arg));
    }
    public static void ExcuteCacheEvt()
    {
        // Events pushed during replay are handled in the same loop.
        while (guideCache.Count > 0)
        {
            KeyValuePair<EmGuideEvent, int> pair = guideCache.Pop();
            ProcessEvent(pair.Key, pair.Value);
        }
    }

    public static void OnLogout()
    {
        hasLogout = true;
        // Only the panel is closed; group state stays until the next OnGuideDataReceived.
        CloseGuidePanel();
    }

    public static void BindUIObject(UISuperGrid superGrid, List<int> ids)
    {
        // Binding only happens while the tutorial is still running.
        if (!IsBeginnersGuideFinished())
        {
            // Grid data index i gets ids[i]; items not created by the grid are skipped, and their
            // ids are not registered.
            for (int i = 0; i < ids.Count; i++)
            {
                GameObject item = superGrid.GetItemObjectByDataIndex(i);
                if (item != null)
                {
                    GuideMountPointCtrl mountPointCtrl = item.GetComponent<GuideMountPointCtrl>();
                    if (mountPointCtrl == null)
                    {
                        // The controller is added when missing, so binding the same object again
                        // reuses it.
                        mountPointCtrl = item.AddComponent<GuideMountPointCtrl>();
                    }
                    mountPointCtrl.id = ids[i];
                    mountPointCtrl.updatePointerPos = true;
                    if (item.GetComponent<UIChooseHeroItem>() != null)
                    {
                        // Hero choice items are also set as the bound object.
                        mountPointCtrl.bindOjbect = item;
                    }
                    mountPointCtrl.RegistMountPoint();
                }
            }
        }
    }

    public static void BindUIObject(GameObject go, int ids)
    {
        if (!IsBeginnersGuideFinished())
        {
            if (go != null)
            {
                GuideMountPointCtrl mountPointCtrl = go.GetComponent<GuideMountPointCtrl>();
                if (mountPointCtrl == null)
                {
                    mountPointCtrl = go.AddComponent<GuideMountPointCtrl>();
                }
                mountPointCtrl.id = ids;
                mountPointCtrl.updatePointerPos = true;
                // Tower and hero choice items are set as the bound object; other objects only get
                // the id.
                if (go.GetComponent<UIHeroTowerOnItem>() != null)
                {
                    mountPointCtrl.bindOjbect = go;
                }
                else if(go.GetComponent<UIChooseHeroItem>()!=null){
                    mountPointCtrl.bindOjbect = go;
                }
                mountPointCtrl.RegistMountPoint();
            }
        }
    }

    public static bool IsNotShowGetNewHero()
    {
        // True when no data has arrived or the saved group equals one of three values from
        // constant template 1.
        return guideData == null || (guideData.step == constantTemplateVODataCenter.GetTemplateVO(1, true).beginerStepSpecial01 //出新手场景队伍的特殊引导
            || guideData.step == constantTemplateVODataCenter.GetTemplateVO(1, true).greenHeroGrowUp //开启新手场景
            || guideData.step == constantTemplateVODataCenter.GetTemplateVO(1, true).beginerStep01);//新手场景 
    }

    public static void CheckFinishNewWave()
    {
        // Only moves progress forward: a saved group below GUIDEGROUPID_NEWWAVE jumps to that
        // group's first step, locally and on the server, and any running or interrupted group is
        // dropped.
        if (guideData != null && guideData.step < GUIDEGROUPID_NEWWAVE)
        {
            CloseGuidePanel();
            guideData.step = GUIDEGROUPID_NEWWAVE;
            guideData.detailedStep = 1;
            interruptRecoveryGroup = null;
            curGroup = null;
            SetCurGuideStatusOnSvr(GUIDEGROUPID_NEWWAVE, GUIDESTEPID_NEWWAVE);
        }

    }
}
