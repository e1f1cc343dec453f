/*
 * A singleton that shows the player's task list in the city task panel and sends a task's trace
 * action to the matching panel or scene. RequestTaskData registers UpdateAllTask as the callback
 * for the all-task data type. RemoveTaskData unregisters that callback and drops the cached panel,
 * so the two calls belong together. GoTrace looks up the task template's goto entry and dispatches
 * on the first comma-separated field of its interface string. GetTaskAwardList turns a template's
 * three reward slots into a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TaskLogic
{
    /// <summary>
    /// Static cache shared by every caller; null means the next GetPanel call looks the panel up
    /// again.
    /// </summary>
    public static UITaskPanel taskPanel = null;

    private UITaskPanel GetPanel()
    {
        if (null == taskPanel)
        {
            taskPanel = UIPanelManagerLocal.instance.GetPanelCtrl<UITaskPanel>("City/TaskPanel");
        }
        return taskPanel;
    }

    public void RequestTaskData()
    {
        DynamicDataCenter.RequestData(EmDataType.PLAYER_ALL_TASK, UpdateAllTask);
    }

    public void RemoveTaskData()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_ALL_TASK, UpdateAllTask);
        // Clearing the cache makes the next GetPanel fetch the panel afresh rather than reuse the
        // old reference.
        taskPanel = null;
    }

    /// <summary>
    /// The arguments are ignored; the list is always reread from TaskDataCenter. It is drawn only
    /// while the panel exists and is active.
    /// </summary>
    public void UpdateAllTask(params object[] objs)
    {
        TDDebug.LogTask("ReceiveTaskInfo");
        if (null != _instance.GetPanel() && _instance.GetPanel().isUIActive)
        {
            _instance.GetPanel().ShowTaskList(TaskDataCenter.GetAllTaskList());
        }
    }

    /// <summary>
    /// The private constructor leaves GetInstance as the only way to get an object, so _instance is
    /// set whenever an instance method runs.
    /// </summary>
    private TaskLogic() { }

    private static TaskLogic _instance;
    public static TaskLogic GetInstance()
    {
        if (_instance == null)
        {
            _instance = new TaskLogic();
        }

        return _instance;
    }

    public void GoTrace(UITaskInfoData taskData)
    {
        if (taskData == null)
        {
            return;
        }
        // A task with no server data or no template does nothing.
        if (taskData.serverData != null && taskData.templetaData != null)
        {
            int gotoId = taskData.templetaData.gotoID;
            GotoTemplateVO gotoVo = StaticDataCenter.GetGoToTemplateVO(gotoId);
            if (gotoVo != null)
            {
                // For example, "City/ArenaPanel,2" gives key "City/ArenaPanel" and sub-type 2;
                // with no comma the sub-type stays -1.
                string[] ids = gotoVo.InterfaceID.Split(',');
                string key = ids[0];
                // The open check runs before any branch, so a closed function stops every route.
                if (!UIPanelManagerBase.IsPanelFunctionOpen(key, true))
                {
                    return;
                }
                int subType = -1;
                if (ids.Length > 1)
                {
                    // TryParse sets subType to 0 when it fails, so a non-numeric second field
                    // leads to 0, not -1.
                    int.TryParse(ids[1], out subType);
                }
                // For these two conditions the template value is a battle template ID, and the
                // level panel opens at that battle's wave.
                if ("City/UIFbLevelPanel" == key && (taskData.templetaData.conditions == 1 || taskData.templetaData.conditions == 2))//主线、秘境
                {
                    BattleNormalSetVO vo = StaticDataCenter.GetBattleNormalTemplate(taskData.templetaData.value);
                    if (vo != null)
                    {
                        if (EnumCollection.IsElite(vo))
                        {

                            // Elite battles also need the elite function open; otherwise the
                            // method returns without opening anything.
                            if (RoleDataCenter.IsFunctionOpenedAndShowTips(EM_FUNCTION_OPEN.EM_FUNCTION_Elite, false))
                            {
                                UIPanelManagerLocal.instance.OpenPanel(key, vo.waveID, vo.waveID, true);
                            }                        
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            UIPanelManagerLocal.instance.OpenPanel(key, vo.waveID, vo.waveID, true);
                        }
                    }
                    else
                    {
                        // An unknown battle ID still opens the level panel, just without a wave.
                        UIPanelManagerLocal.instance.OpenPanel(key);
                    }
                }
                else if (key == "City/InfiniteTowerPanel")
                {
                    Main.StartTowerScene();
                }
                else if (key == "City/ArenaPanel")
                {
                    Main.StartArenaScene();
                }
                else if (key == "City/OrnamentPickPanel")
                {
                    Main.StartOrnamentScene();
                }
                else if (UIPanelManagerBase.IsClubPanel(key))
                {
                    // Inside the club, the panel opens and the material origin panel closes.
                    // Outside, only a club ID request is sent and no panel is opened here.
                    if (Main.IsInClub())
                    {
				         if (UIPanelManagerBase.IsClubPanelFunctionOpen(key, true))
				        {
                            UIPanelManagerLocal.instance.OpenPanel(key, subType);
                            UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel", false);
				        }
                    }
                    else
                    {
                        if (RoleDataCenter.IsFunctionOpenedAndShowTips(EM_FUNCTION_OPEN.EM_FUNCTION_Club, false))
                        {
                            ClubCGMessage.CG_Get_Club_Id();
                        }
                    }
                }
                else if ("Competition/CompetitionPanel" == key)
                {
                    if (!CompetitionDataCenter.HasDataInfo())
                    {
                        // Without competition data, two server requests are sent and a flag is
                        // set; no panel is opened on this path.
                        ContestCGMessage.CG_Get_MainContestInfo();
                        ContestCGMessage.CG_Get_ContestStatus();
                        CompetitionDataCenter.isOpenningPanel = true;
                    }
                    else
                    {
                        int tempSubType = 0;
                        // Sub-type 1 is chosen only when the player has signed up and the status
                        // is neither of the listed excluded statuses; otherwise the panel opens
                        // with 0.
                        if (CompetitionDataCenter.HasSignUp
                           && CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT
                           && CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF
                           && CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
                        {
                            tempSubType = 1;//竞猜
                        }
                        UIPanelManagerLocal.instance.OpenPanel(key, tempSubType);
                    }

                }
                else if ("Global/RenamePanel" == key)
                {
                    // This local shadows the static field of the same name and is looked up by
                    // path, not taken from the cache.
                    UIPanelCtrlBase taskPanel = UIPanelManagerLocal.instance.GetPanelSimply("City/TaskPanel");
                    if (taskPanel != null && taskPanel.isUIActive)
                    {
                        taskPanel.CloseClick();
                    }
                    RoleCGMessage.CG_ReFreshname();
                }
                else
                {
                    // A parsed sub-type is passed twice; with none, the panel opens with no
                    // arguments.
                    if (subType != -1)
                    {
                        UIPanelManagerLocal.instance.OpenPanel(key, subType, subType);
                    }
                    else
                    {
                        UIPanelManagerLocal.instance.OpenPanel(key);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Expects a non-null template. Each slot whose type is above zero is added in order from one
    /// to three, and slots with zero or negative types are skipped. For example, types 3, 0 and 5
    /// give two entries, from slots one and three; a template with no positive types gives an empty
    /// list.
    /// </summary>
    public static List<RewardData> GetTaskAwardList(TaskTemplateVO tempData)
    {
        List<RewardData> dataList = new List<RewardData>();
        if (tempData.rewardType1 > 0)
        {
            RewardData data1 = new RewardData();
            data1.rewardKind = tempData.rewardType1;
            data1.rewardId = tempData.rewardID1;
            data1.rewardCount = tempData.reward1;
            dataList.Add(data1);
        }
        if (tempData.rewardType2 > 0)
        {
            RewardData data2 = new RewardData();
            data2.rewardKind = tempData.rewardType2;
            data2.rewardId = tempData.rewardID2;
            data2.rewardCount = tempData.reward2;
            dataList.Add(data2);
        }
        if (tempData.rewardType3 > 0)
        {
            RewardData data3 = new RewardData();
            data3.rewardKind = tempData.rewardType3;
            data3.rewardId = tempData.rewardID3;
            data3.rewardCount = tempData.reward3;
            dataList.Add(data3);
        }
        return dataList;
    }
}
