/******************** Task消息处理 ********************/
public class TaskCGMessage : CGMessage
{
    public TaskCGMessage()
    {

    }

    // 打开任务
    public static void CG_Task_OpenTaskPanel(bool needWait = true)
    {
        // Every send method here overwrites the shared static msgWriter, then writes its fields
        // and sends with the caller's needWait, which defaults to true.
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.OPEN_TASK_PANEL);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    // 提交任务
    public static void CG_Task_CommitTask(int taskId, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.COMMIT_TASK);
        // taskId is written as an int before the closing short; no check on its value is made
        // here.
        msgWriter.writeInt(taskId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    // 日常奖励
    public static void CG_TaskDaily_Reward(int taskId, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.OPEN_TASK_REWARD);
        msgWriter.writeInt(taskId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    // 日常积分奖励
    public static void CG_TaskDaily_IntegrationReward(int rewardId, bool needWait = true)
    {
        // Sends rewardId rather than a task id under OPEN_INTEGRATION_REWARD, with the same
        // int-then-short layout.
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.OPEN_INTEGRATION_REWARD);
        msgWriter.writeInt(rewardId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


}
