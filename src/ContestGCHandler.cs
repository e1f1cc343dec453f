/// <summary>
/// 赛事
/// </summary>
public class ContestGCHandler
{
    /// <summary>
    /// 主赛事信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_MainContestInfo(GC_Get_MainContestInfo_Msg msg)
    {
        CompetitionDataCenter.SetMainCompetitionInfo(msg);
    }

    /// <summary>
    /// 排行3名
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_HistroyHigh(GC_Get_HistroyHigh_Msg msg)
    {
        CompetitionDataCenter.SetTop3RoleInfo(msg);
    }

    /// <summary>
    /// 淘汰结果
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Eliminate(GC_Get_Eliminate_Msg msg)
    {
       CompetitionDataCenter.ReceiveKnockoutResoult(msg);
    }

    /// <summary>
    /// 报名返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_ContestSignup(GC_ContestSignup_Msg msg)
    {
        CompetitionDataCenter.ReceiveSignUpState(msg);
    }

    /// <summary>
    /// 竞猜返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Contest_Betting(GC_Contest_Betting_Msg msg)
    {
        CompetitionDataCenter.ReceiveBettingState(msg);
    }

    /// <summary>
    /// 报名人员列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_SignupRoleList(GC_Get_SignupRoleList_Msg msg)
    {
        CompetitionDataCenter.ReceiveBettingList(msg);
    }

    /// <summary>
    /// 获取个人当日战绩
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_SelfScheduleInfo(GC_Get_SelfScheduleInfo_Msg msg)
    {
        CompetitionDataCenter.SetMyBattleInfoToday(msg);
    }

    /// <summary>
    /// 上届主赛事一对一
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_LastContest(GC_Get_LastContest_Msg msg)
    {
        CompetitionDataCenter.SetHistroyEliminateInfoList(msg);
    }

    /// <summary>
    /// 获取个人昨日战绩
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_SelfContest(GC_Get_SelfContest_Msg msg)
    {
        CompetitionDataCenter.SetMyYestordayData(msg);
    }

    /// <summary>
    /// 获取赛事状态
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_ContestStatus(GC_Get_ContestStatus_Msg msg)
    {
        CompetitionDataCenter.ReceiveStatusData(msg);
    }

    /// <summary>
    /// 刷新自己战绩
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_ContestReward(GC_Get_ContestReward_Msg msg)
    {
        // A reward claim does not change any data here. It only requests today's own results
        // again, so the view refreshes from that reply.
        ContestCGMessage.CG_Get_SelfScheduleInfo(true);
    }

    /// <summary>
    /// 赛事是否开启
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_ContestOpen(GC_Get_ContestOpen_Msg msg)
    {
        // Only isopen == 1 counts as open; any other value means the conditions are not met.
        CompetitionDataCenter.isMeetCondition = msg.isopen == 1;        
        // Listeners are told the flag has changed after it is set.
        DynamicDataCenter.ReceiveData(EmDataType.Competition_MeetCondition);
    }

    /// <summary>
    /// 请求选择BUFF返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Select_Buff(GC_Select_Buff_Msg msg)
    {
        CompetitionDataCenter.ReceiveBuffData(msg);
    }

    /// <summary>
    /// 点赞返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Click_Wonderful(GC_Click_Wonderful_Msg msg)
    {
    }

    /// <summary>
    /// 上届冠军
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_TopOne_Info(GC_TopOne_Info_Msg msg)
    {
        CompetitionDataCenter.ReceiveTopOneData(msg);
    }
}
