
/******************** Task消息处理 ********************/
public class TaskGCMessage : GCMessage
{
    public TaskGCMessage()
    {

    }

    /// <summary>
    /// Seven IDs are registered: two for the task list and reward list, and five for daily tasks,
    /// each mapped to one decode method below.
    /// </summary>
    protected override void CollectObservers()
    {
        Register((ushort)P_GC_MessageID.GC_TASK_ALLTASKLIST, GC_Task_AllTaskList);
        Register((ushort)P_GC_MessageID.GC_TASK_REWARDLIST, GC_Task_RewardList);

        
        Register((ushort)P_GC_MessageID.GC_DAILYTASK_LIST, GC_DailyTask_List);
        Register((ushort)P_GC_MessageID.GC_DAILYTASK_INTEGRATION, GC_DailyTask_Integration);
        Register((ushort)P_GC_MessageID.GC_DAILYTASK_INFO, GC_DailyTask_Info);
        // The ID GC_DAILYTASK_REWARD is bound to GC_TaskDaily_Reward, so trace a message by its ID
        // rather than by the method name.
        Register((ushort)P_GC_MessageID.GC_DAILYTASK_REWARD, GC_TaskDaily_Reward);
        Register((ushort)P_GC_MessageID.GC_DAILYTASK_INTEGRATION_REWARD, GC_TaskDaily_IntegrationReward);
    }
    

    public void GC_Task_AllTaskList(MsgReader reader)
    {
        GC_Task_AllTaskList_Msg msg = new GC_Task_AllTaskList_Msg();
        // Read fills msg from the reader; only after that is feedback tested.
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // Forwarded to TaskGCHandler only when ShowGCMessageError returns false; otherwise the
        // method returns without calling the handler.
        TaskGCHandler.GC_Task_AllTaskList(msg);
    }

    public void GC_Task_RewardList(MsgReader reader)
    {
        GC_Task_RewardList_Msg msg = new GC_Task_RewardList_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        TaskGCHandler.GC_Task_RewardList(msg);
    }

    #region 日常相关
    public void GC_DailyTask_List(MsgReader reader)
    {
        GC_DailyTask_List_Msg msg = new GC_DailyTask_List_Msg();
        // Daily-task messages follow the same decode, feedback check and forward steps as the
        // general task messages above.
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        TaskGCHandler.GC_DailyTask_List(msg);
    }

    public void GC_DailyTask_Integration(MsgReader reader)
    {
        GC_DailyTask_Integration_Msg msg = new GC_DailyTask_Integration_Msg();
        msg.Read(reader);

        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;

        // The integration message is passed on as decoded; this class keeps no copy of it.
        TaskGCHandler.GC_DailyTask_Integration(msg);
    }

    public void GC_DailyTask_Info(MsgReader reader)
    {
        GC_DailyTask_Info_Msg msg = new GC_DailyTask_Info_Msg();
        msg.Read(reader);

        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;

        // An error feedback ends the call here, so TaskGCHandler never sees a failed info message.
        TaskGCHandler.GC_DailyTask_Info(msg);
    }

    public void GC_TaskDaily_Reward(MsgReader reader)
    {
        GC_TaskDaily_Reward_Msg msg = new GC_TaskDaily_Reward_Msg();
        msg.Read(reader);

        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;

        // Handles the reply that arrives under GC_DAILYTASK_REWARD and forwards it only when the
        // feedback check passes.
        TaskGCHandler.GC_TaskDaily_Reward(msg);
    }

    public void GC_TaskDaily_IntegrationReward(MsgReader reader)
    {
        GC_TaskDaily_IntegrationReward_Msg msg = new GC_TaskDaily_IntegrationReward_Msg();
        msg.Read(reader);

        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;

        // The integration reward takes the same steps; an error feedback stops it before the
        // handler.
        TaskGCHandler.GC_TaskDaily_IntegrationReward(msg);
    }


    #endregion
}
