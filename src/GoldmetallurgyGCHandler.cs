/// <summary>
/// 炼金术
/// </summary>
public class GoldmetallurgyGCHandler
{
    /// <summary>
    /// 展示炼金结果
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_Goldmetallurgy(GC_Show_Goldmetallurgy_Msg msg)
    {
        // The result is sent out under Show_GoldmetallurgyData; the claim reply does nothing.
        DynamicDataCenter.ReceiveData(EmDataType.Show_GoldmetallurgyData, msg);
    }

    /// <summary>
    /// 领取炼金结果
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Receive_Goldmetallurgy(GC_Receive_Goldmetallurgy_Msg msg)
    {
    }
}
