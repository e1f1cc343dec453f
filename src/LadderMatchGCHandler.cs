/// <summary>
/// 天梯
/// </summary>
public class LadderMatchGCHandler
{
    /// <summary>
    /// Every handler here forwards its whole message to a data center, and the class holds no
    /// state.
    /// </summary>
    public LadderMatchGCHandler()
    {
    }

    /// <summary>
    /// 显示天梯信息
    /// </summary>
    public static void GC_Show_Ladder_Match_Info(GC_Show_Ladder_Match_Info_Msg msg)
    {
        LadderDataCenter.ReceiveLadderMatchInfo(msg);
    }

    /// <summary>
    /// 显示天梯奖励数据
    /// </summary>
    public static void GC_Ladder_Match_Show_Reward(GC_Ladder_Match_Show_Reward_Msg msg)
    {
        LadderDataCenter.ReceiveLadderMatchRewardData(msg);
    }

    /// <summary>
    /// 天梯领取奖励
    /// </summary>
    public static void GC_Ladder_Match_Get_Reward(GC_Ladder_Match_Get_Reward_Msg msg)
    {
        LadderDataCenter.ReceiveLadderMatchGetReward(msg);
    }

    /// <summary>
    /// 天梯排行数据
    /// </summary>
    public static void GC_Show_Ladder_Match_Rank(GC_Show_Ladder_Match_Rank_Msg msg)
    {
        // The current rank list and last week's rank are kept apart: each has its own
        // LadderDataCenter receiver.
        LadderDataCenter.ReceiveLadderMatchRankData(msg);
    }

    /// <summary>
    /// 膜拜结果
    /// </summary>
    public static void GC_Kneel(GC_Kneel_Msg msg)
    {
        // 膜拜
        LadderDataCenter.RecieveLadderMatchKnelData(msg);
    }

    /// <summary>
    /// 刷新对手信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Refresh_Rival(GC_Refresh_Rival_Msg msg)
    {
        // Rival refresh goes through RefreshLadderRivalInfo, not a Receive method.
        LadderDataCenter.RefreshLadderRivalInfo(msg);
    }

    /// <summary>
    /// 挑战结果
    /// </summary>
    public static void GC_Ladder_Challenge(GC_Ladder_Challenge_Msg msg)
    {
    }

    /// <summary>
    /// 显示玩家信息
    /// </summary>
    public static void GC_Show_Ladder_HeroInfo(GC_Show_Ladder_HeroInfo_Msg msg)
    {
        // Opponent hero info goes to OtherPlayerDataCenter instead of LadderDataCenter. It is the
        // only handler here that does so.
        OtherPlayerDataCenter.OnLadderMatchOthersRoleInfoReceived(msg);
    }



    /// <summary>
    /// 下发天梯上周排行
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_LastWeek_Rank_Data(GC_LastWeek_Rank_Data_Msg msg)
    {
        LadderDataCenter.ReceiveLastWeekRankInfo(msg);
    }
}
