/// <summary>
/// 新手引导
/// </summary>
public class NewguideGCHandler
{

    public NewguideGCHandler()
    {
    }

    /// <summary>
    /// 下发新手引导列表
    /// </summary>
    public static void GC_Load_Newguide(GC_Load_Newguide_Msg msg)
    {
        // 显示UI
        BeginnersGuideLogic.OnGuideDataReceived(msg);
    }

    /// <summary>
    /// 下发已解锁功能数据
    /// </summary>
    public static void GC_Load_OpenFunction(GC_Load_OpenFunction_Msg msg)
    {
        // The full unlocked-function list at load and single unlocks use separate RoleDataCenter
        // entry points.
        RoleDataCenter.OnOpenedFunctionDataReceived(msg);
    }

    /// <summary>
    /// 功能解锁
    /// </summary>
    public static void GC_Update_OpenFunction(GC_Update_OpenFunction_Msg msg)
    {
        RoleDataCenter.OnNewFunctionOpened(msg);
    }

    /// <summary>
    /// 功能检测
    /// </summary>
    public static void GC_Check_OpenFunction(GC_Check_OpenFunction_Msg msg)
    {
    }

    /// <summary>
    /// 在线时间奖励
    /// </summary>
    public static void GC_Online_TimeReward(GC_Online_TimeReward_Msg msg)
    {
        // Only feedback 1000 updates the online reward data and raises OnlineRewardData. Other
        // values are dropped with no tip.
        if (msg.feedback == 1000)
        {
            OnlineRewardDataCenter.UpdateData(msg);
            // The data center is updated before the event, so a listener reading
            // OnlineRewardDataCenter sees this reply.
            DynamicDataCenter.ReceiveData(EmDataType.OnlineRewardData, new object[] { msg });
        }
    }
}
