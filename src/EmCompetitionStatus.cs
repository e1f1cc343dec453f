/// <summary>
/// NONE -2 stands for an unknown state. CONTEST_STATUS_CLOSE is listed first but is 100, so the
/// stages 1 to 11 can still be compared in order.
/// </summary>
public enum EmCompetitionStatus
{
    NONE = -2,
    /// <summary>
    /// 活动关闭
    /// </summary>
    CONTEST_STATUS_CLOSE = 100,
    /// <summary>
    /// 报名中
    /// </summary>
    CONTEST_STATUS_SIGNUP = 1,
    /// <summary>
    /// 报名结束
    /// </summary>
    CONTEST_STATUS_SIGNUP_END = 2,
    /// <summary>
    /// 海选赛启动战斗
    /// </summary>
    CONTEST_STATUS_AUDITION_START_BATTLE = 3,
    /// <summary>
    /// 海选赛结束战斗
    /// </summary>
    CONTEST_STATUS_AUDITION_END_BATTLE = 4,
    /// <summary>
    /// 最后战斗结束
    /// </summary>
    CONTEST_STATUS_AUDITION_ALLBATTLE_END = 5,
    /// <summary>
    /// CONTEST_STATUS_AUDITION_END (6) has no doc comment; it lies between the audition stages and
    /// betting stage 7.
    /// </summary>
    CONTEST_STATUS_AUDITION_END = 6,
    /// <summary>
    /// 竞猜evo阶段
    /// </summary>
    CONTEST_STATUS_BETTING_BUFF = 7,
    /// <summary>
    /// 淘汰赛启动战斗
    /// </summary>
    CONTEST_STATUS_ELIMINATE_START_BATTLE = 8,
    /// <summary>
    /// 淘汰赛结束战斗
    /// </summary>
    CONTEST_STATUS_ELIMINATE_END_BATTLE = 9,
    /// <summary>
    /// 淘汰赛结束
    /// </summary>
    CONTEST_STATUS_ELIMINATE_END = 10,
    /// <summary>
    /// 冠亚季军结算阶段
    /// </summary>
    CONTEST_STATUS_BEGIN_SETTLEMENT = 11
}
