

/// <summary>
///组队战协议
/// </summary>
public class TeamServerGCHandler{

    /// <summary>
    /// Each team-fight reply is passed whole to the matching TeamFightingDataCenter receiver.
    /// </summary>
    public static void GC_Show_Open_Level(GC_Show_Open_Level_Msg msg)
    {
        TeamFightingDataCenter.ReceiveOpenLevelData(msg);
    }

    public static void GC_Show_Team_Data(GC_Show_Team_Data_Msg msg)
    {
        TeamFightingDataCenter.ReceiveShowTeamData(msg);
    }

    public static void GC_Match_Team(GC_Match_Team_Msg msg)
    {
        TeamFightingDataCenter.ReceiveTeamMatchData(msg);
    }

    public static void GC_Prepare_Team(GC_Prepare_Team_Msg msg)
    {
        TeamFightingDataCenter.ReceivePrepareTeam(msg);
    }

    public static void GC_Set_Ban_On_Match(GC_Set_Ban_On_Match_Msg msg)
    {
        // The message content is not read; any ban-on-match reply resets isCanotBan to false.
        TeamFightingDataCenter.isCanotBan = false;
    }

    public static void GC_Invite_Team(GC_Invite_Team_Msg msg)
    {
        // The invite reply carries no data that is used, so only the receiver is notified.
        TeamFightingDataCenter.ReceiveInviteTeam();
    }

    public static void GC_Quick_Join_Team(GC_Quick_Join_Team_Msg msg)
    {
        TeamFightingDataCenter.ReceiveQuickJoinTeam();
    }

    /// <summary>
    /// 组队第一次启动战斗
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Check_Fight(GC_Check_Fight_Msg msg)
    {
        // The message is not read. The battle id comes from TeamFightingDataCenter.CurBattleId, so
        // that value must already be set when this reply arrives.
        Main.StartTeamFightingPveScene(BattleType.TEAMFIGHTING_BATTLE, TeamFightingDataCenter.CurBattleId);
    }

    public static void GC_Fight_Result(GC_Fight_Result_Msg msg)
    {
        // Results of team battles can also come through WarGCHandler.GC_War_End, which calls
        // TeamFightingDataCenter.ReceiveWarEnd.
        TeamFightingDataCenter.ReceiveFightResult(msg);
    }
}
