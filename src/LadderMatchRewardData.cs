public  class LadderMatchRewardData
{
    public RankRewardTemplateVO localData;//本地排名奖励
    /// <summary>
    /// getState values: 0 not claimed, 1 claimed, 2 condition not reached.
    /// </summary>
    public int getState;//排名奖励领取状态 0:未领取，1:已领取，2:未达成
    public int lastCondition;//上次可领取的条件
}
