/// <summary>
/// 门派战
/// </summary>
public class ClubfightGCHandler 
{
    /// <summary>
    /// 门派战信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_Club_Fight_Info(GC_Show_Club_Fight_Info_Msg msg)
    {
        // The war overview store; this is also requested when the player enters the guild.
        ClubWarDataCenter.OnClubWarDataRecevied(msg);
    }

    /// <summary>
    /// Member list for the guild war, passed to the store.
    /// </summary>
    public static void GC_Club_Fight_Member_Info(GC_Club_Fight_Member_Info_Msg msg)
    {
        ClubWarDataCenter.OnClubWarMemberListReceived(msg);
    }

    /// <summary>
    /// City state for the guild war, passed to the store.
    /// </summary>
    public static void GC_Club_Fight_City_Info(GC_Club_Fight_City_Info_Msg msg)
    {
        ClubWarDataCenter.OnCityInfoReceived(msg);
    }

    /// <summary>
    /// 战况详情
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Fight_Info(GC_Club_Fight_Info_Msg msg)
    {
        // These detail replies open their panel directly with the message and keep no copy in a
        // store.
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarSituationDetailsPanel", msg);
    }

    /// <summary>
    /// 防守阵容
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Fight_Member_Detail_Info(GC_Club_Fight_Member_Detail_Info_Msg msg)
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarDefensiveFormationPanel", msg);
    }

    /// <summary>
    /// 比赛查询
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Fight_Match_Info(GC_Club_Fight_Match_Info_Msg msg)
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarQueryTheMatchPanel", msg);
    }

    /// <summary>
    /// 战斗回复
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Fight_battle(GC_Club_Fight_battle_Msg msg)
    {
    }

    /// <summary>
    /// 请求设置门派战斗阵容返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Fight_Embattle_Hero(GC_Club_Fight_Embattle_Hero_Msg msg)
    {
       
    }

    /// <summary>
    /// 请求门派成员信息二
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Fight_Member_Star_Info(GC_Club_Fight_Member_Star_Info_Msg msg)
    {
        // This second member list is kept apart from OnClubWarMemberListReceived.
        ClubWarDataCenter.ReceiveClubStarMemberData(msg);
    }
}
