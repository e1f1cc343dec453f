/// <summary>
/// 战争资源
/// </summary>
public class MineGCHandler
{
    public MineGCHandler()
    {

    }
    /// <summary>
    /// 显示资源列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Tab_Data(GC_Tab_Data_Msg msg)
    {
        // All mine replies are forwarded to GrabMineDataCenter, which owns the mine page and
        // single-mine state.
        GrabMineDataCenter.GetCurrentMinePageData(msg);
    }

    /// <summary>
    /// 资源详细
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Mine_Data(GC_Mine_Data_Msg msg)
    {
        GrabMineDataCenter.GetSingleMineData(msg);
    }

    /// <summary>
    /// 占领
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Mine_Occupy(GC_Mine_Occupy_Msg msg)
    {
        // The PVP success flag is set before the occupy data is handled, so OccupyMineSuccess
        // already sees it as true.
        GrabMineDataCenter.IsGrabPvpSuccess = true;
        GrabMineDataCenter.OccupyMineSuccess(msg);
    }

    /// <summary>
    /// 援助占领
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Mine_Help(GC_Mine_Help_Msg msg)
    {
        // Help, kick, time setting and giving up each have their own data center entry point.
        GrabMineDataCenter.HelpMineSuccess(msg);
    }

    /// <summary>
    /// 踢出远程玩家
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Mine_Kick(GC_Mine_Kick_Msg msg)
    {
        GrabMineDataCenter.KickMinePlayerSuccess(msg);
    }

    /// <summary>
    /// 设置攻打时间
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Mine_SetTime(GC_Mine_SetTime_Msg msg)
    {
        GrabMineDataCenter.SetGrabMineTimeSuccess(msg);
    }

    /// <summary>
    /// 放弃战争资源
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Mine_GiveUp(GC_Mine_GiveUp_Msg msg)
    {
        GrabMineDataCenter.GiveupMineSuccess(msg);
    }

    /// <summary>
    /// 放弃战争资源的援助者
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Mine_Helper_GiveUp(GC_Mine_Helper_GiveUp_Msg msg)
    {
        GrabMineDataCenter.HelperGiveupMineSuccess(msg);
    }

    /// <summary>
    /// 抢資源事件
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Mine_MyLog(GC_Mine_MyLog_Msg msg)
    {
        // Grab events for the player's own mines are recorded here.
        GrabMineDataCenter.ReceiveGrabMineMsg(msg);
    }

}
