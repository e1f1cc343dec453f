/// <summary>
/// 开关信息
/// </summary>
public class OffonGCHandler
{
    public OffonGCHandler()
    {
    }

    /// <summary>
    /// 获取功能开关信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Offon(GC_Offon_Msg msg)
    {
        // Switch data is held by FunctionOpenMgr; updates pass only the changed list.
        FunctionOpenMgr.ReceiveFunctionList(msg);
    }
    /// <summary>
    /// 更新功能开关信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_Offon(GC_Update_Offon_Msg msg)
    {
        FunctionOpenMgr.UpdateFunctionOffon(msg.offOnDataList);
    }
}
