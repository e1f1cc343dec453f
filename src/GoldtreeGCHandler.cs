/// <summary>
/// 摇钱树
/// </summary>
public class GoldtreeGCHandler
{
    /// <summary>
    /// 请求摇钱树信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_GoldTree(GC_Show_GoldTree_Msg msg)
    {
        MoneyTreeDataCenter.GetShowMoneyInfo(msg);
    }

    /// <summary>
    /// 挑战摇钱树信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Challenge_GoldTree(GC_Challenge_GoldTree_Msg msg)
    {
        // The message content is not used; this reply only triggers the status check.
        MoneyTreeDataCenter.GetChallengeMoneyTreeStatus();
    }

    /// <summary>
    /// The reward info from the message is passed to the store.
    /// </summary>
    public static void GC_Award_GoldTree(GC_Award_GoldTree_Msg msg)
    {
        MoneyTreeDataCenter.UpdateAwardInfo(msg);
    }

    /// <summary>
    /// 更新状态
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_TreeTreasureBowl(GC_Update_TreeTreasureBowl_Msg msg)
    {
        MoneyTreeDataCenter.UpdateBuyPotStatus(msg);
    }
}
