

/// <summary>
/// Handles main task and daily task messages. The full task list goes to TaskDataCenter and
/// triggers a red-point check for finishable tasks. Daily list, score and info updates go to
/// DailyTaskDatacenter. Daily reward replies mark the task stored in
/// DailyTaskDatacenter.curRewardTask as gained, and then push the result to DynamicDataCenter.
/// </summary>
public class TaskGCHandler
{
    public static void GC_Task_AllTaskList(GC_Task_AllTaskList_Msg msg)
    {
        // The list is stored before the red point is recomputed, because TaskCanFinish needs the
        // new task data.
        TaskDataCenter.SetTaskList(msg.taskInfos_DatasList);
        //小红点  任务
        RedPointManager.GetInstance().TaskCanFinish();

    }

    public static void GC_Task_RewardList(GC_Task_RewardList_Msg msg)
    {

    }

    public static void GC_DailyTask_List(GC_DailyTask_List_Msg msg)
    {
        DailyTaskDatacenter.ReciveDailyTaskList(msg);
    }

    public static void GC_DailyTask_Integration(GC_DailyTask_Integration_Msg msg)
    {
        DailyTaskDatacenter.DailyTaskIntegration(msg);
    }

    public static void GC_DailyTask_Info(GC_DailyTask_Info_Msg msg)
    {
        DailyTaskDatacenter.UpdateDailyTaskInfo(msg);
    }

    public static void GC_TaskDaily_Reward(GC_TaskDaily_Reward_Msg msg)
    {
        // curRewardTask is set elsewhere before the reward request is sent. It is marked (isgain =
        // 1) and then cleared, so a second reply cannot mark the same task again. If it is null,
        // only the push below happens.
        if (DailyTaskDatacenter.curRewardTask != null)
        {
            DailyTaskDatacenter.curRewardTask.taskDailyData.isgain = 1;
            DailyTaskDatacenter.curRewardTask = null;
        }

        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskReward, new object[] { msg });
    }

    public static void GC_TaskDaily_IntegrationReward(GC_TaskDaily_IntegrationReward_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskIntegrationReward, new object[] { msg });
    }
}
