/// <summary>
/// 竞猜
/// </summary>
public class MammonGCHandler
{

    public MammonGCHandler()
    {
    }

    /// <summary>
    /// 下注返回
    /// </summary>
    public static void GC_Mammon_Betting(GC_Mammon_Betting_Msg msg)
    {
        // Betting replies go straight to BettingLogic; this handler holds no state.
        BettingLogic.OnBettingDataUpdated(msg);
    }

    /// <summary>
    /// 玩家下注信息广播
    /// </summary>
    public static void GC_Mammon_Broad(GC_Mammon_Broad_Msg msg)
    {
        BettingLogic.OnPlayerBettingMsgListReceived(msg);
    }

    /// <summary>
    /// 获取下注信息
    /// </summary>
    public static void GC_Get_MammonInfo(GC_Get_MammonInfo_Msg msg)
    {
        BettingLogic.OnBettingDataRecieved(msg);
    }
}
