

/// <summary>
/// 巅峰战场协议
/// </summary>
public class WarhighestGCHandler{

    public static void GC_WarHighest_Enter(GC_WarHighest_Enter_Msg msg)
    {
        // Entering the peak battlefield sets rank, total score and this week's list. Later updates
        // change only rank and score.
        WarhighestDataCenter.SetMyRank(msg.rank);
        WarhighestDataCenter.SetMyTotalScore(msg.totleScore);
        WarhighestDataCenter.SetCurWeekonlist(msg.warhighestList);
    }

    public static void GC_WarHighest_Update(GC_WarHighest_Update_Msg msg)
    {
        WarhighestDataCenter.SetMyRank(msg.rank);
        WarhighestDataCenter.SetMyTotalScore(msg.totleScore);
    }

    public static void GC_WarHighest_Wave(GC_WarHighest_Wave_Msg msg)
    {
        // The whole wave message goes to the store. Single-wave changes come through
        // GC_WarHighest_Wave_Update.
        WarhighestDataCenter.UpdateWarhighestWaveList(msg);
    }

    public static void GC_WarHighest_Wave_Update(GC_WarHighest_Wave_Update_Msg msg)
    {
        WarhighestDataCenter.UpdateWarhighestWaveData(msg);
    }

    public static void GC_WarHighest_Hero_In(GC_WarHighest_Hero_In_Msg msg)
    {

    }

    public static void GC_WarHighest_Start(GC_WarHighest_Start_Msg msg)
    {
        // The flag is set before the scene starts, so it is already true while the peak battle
        // scene loads.
        WarhighestDataCenter.isInwarhighestBattle = true;
        Main.StartWarHighestPVEScene(msg.levelId, msg.waveId);
    }

    public static void GC_WarHighest_Rank(GC_WarHighest_Rank_Msg msg)
    {
        // The rank list is stored before the player's own rank, and both come from the same reply.
        WarhighestDataCenter.SetWarhighestRankList(msg.warhighestRank);
        WarhighestDataCenter.SetMyRank(msg.rank);
    }
}
