/// <summary>
/// 天降之财处理
/// </summary>
public class DiamondclonGCHandler
{
    /// <summary>
    /// 天降之财押注
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_DiamondClon_Betting(GC_DiamondClon_Betting_Msg msg)
    {
        // Each reply kind goes to its own BettingLogic handler. Broadcasts cover other players'
        // bets and draw results.
        BettingLogic.OnBettingDataUpdated(msg);
    }

    /// <summary>
    /// 天降之财通知消息(玩家押注,开奖通知)
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_DiamondClon_Broad(GC_DiamondClon_Broad_Msg msg)
    {
        BettingLogic.OnPlayerBettingMsgListReceived(msg);
    }

    /// <summary>
    /// 天降之财界面信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_DiamondClonInfo(GC_Get_DiamondClonInfo_Msg msg)
    {
        BettingLogic.OnBettingDataRecieved(msg);
    }

}
