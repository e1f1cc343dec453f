/// <summary>
/// 个人/宝箱 榜n类型
/// </summary>
public enum EWarHighestRankingType
{
    /// <summary>
    /// -1 means no list is chosen, which puts Rank at 0 and Reward at 1.
    /// </summary>
    None = -1,//暂无
    Rank,//个人榜
    Reward,//宝箱榜
}
