/// <summary>
/// Ladder reward for one condition type and value, paying up to three items. Each item is a type,
/// an ID and a count, and the three belong together.
/// </summary>
[System.Serializable]
public class RankRewardTemplateVO {
    /// <summary>
    /// 编号
    /// </summary>
    public int ladderRewardID;
    /// <summary>
    /// 奖励条件
    /// </summary>
    public int rewardType;
    /// <summary>
    /// 奖励条件值
    /// </summary>
    public int rewardConditions;
    /// <summary>
    /// 奖励类型1
    /// </summary>
    public int rewardType1;
    /// <summary>
    /// 物品ID1
    /// </summary>
    public int rewardID1;
    /// <summary>
    /// 数量1
    /// </summary>
    public int rewardNum1;
    /// <summary>
    /// 奖励类型2
    /// </summary>
    public int rewardType2;
    /// <summary>
    /// 物品ID2
    /// </summary>
    public int rewardID2;
    /// <summary>
    /// 数量2
    /// </summary>
    public int rewardNum2;
    /// <summary>
    /// 奖励类型3
    /// </summary>
    public int rewardType3;
    /// <summary>
    /// 物品ID3
    /// </summary>
    public int rewardID3;
    /// <summary>
    /// 数量3
    /// </summary>
    public int rewardNum3;
}
