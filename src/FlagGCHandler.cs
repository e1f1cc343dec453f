/// <summary>
/// 守护
/// </summary>
public class FlagGCHandler
{
    /// <summary>
    /// 安装占卜
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Install_Flag(GC_Install_Flag_Msg msg)
    {
    }

    /// <summary>
    /// 占卜降解返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Compose_Flag(GC_Compose_Flag_Msg msg)
    {
    }

    /// <summary>
    /// 一键占卜降解返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Compose_All_Flag(GC_Compose_All_Flag_Msg msg)
    {
    }

    /// <summary>
    /// 守护列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_PetList(GC_Get_PetList_Msg msg)
    {
        // The full pet list comes in this reply; the update reply changes only parts of it.
        GodBeastDataCenter.OnBeastDataReceived(msg);
    }

    /// <summary>
    /// 守护更新
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_PetList(GC_Update_PetList_Msg msg)
    {
        GodBeastDataCenter.OnBeastDataUpdated(msg);
    }

    /// <summary>
    /// 占卜列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_FlagList(GC_Get_FlagList_Msg msg)
    {
        // Full flag list; GC_Update_FlagList sends only changes to it.
        GodBeastDataCenter.OnBeastSoulDataReceived(msg);
    }

    /// <summary>
    /// 占卜列表更新
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_FlagList(GC_Update_FlagList_Msg msg)
    {
        GodBeastDataCenter.OnBeastSoulDataUpdated(msg);
    }
}
