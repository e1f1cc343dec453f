/// <summary>
/// One reward item tied to a condition type and its value.
/// </summary>
[System.Serializable]
public class RewardTemplateVO {
    /// <summary>
    /// 编号
    /// </summary>
    public int ID;
    /// <summary>
    /// 奖励条件
    /// </summary>
    public int rewardType;
    /// <summary>
    /// 奖励条件值
    /// </summary>
    public int rewardValues;
    /// <summary>
    /// 物品类型
    /// </summary>
    public int itemType;
    /// <summary>
    /// 物品ID
    /// </summary>
    public int itemID;
    /// <summary>
    /// 物品数量
    /// </summary>
    public int itemNum;
}
