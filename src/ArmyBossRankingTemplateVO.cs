/// <summary>
/// ArmyBossRankingTemplateVO valueObject
/// 世界BOSS排名奖励表
/// </summary>
using System;

/// <summary>
/// A row of the world boss ranking table. A rank band from topLimit to lowerLimit gives up to three
/// rewards.
/// </summary>
[System.Serializable]
public class ArmyBossRankingTemplateVO
{

    /// <summary>
    /// ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 上限
    /// </summary>
    public int topLimit;
    /// <summary>
    /// 下限
    /// </summary>
    public int lowerLimit;  
    /// <summary>
    /// 奖励物品1类型
    /// </summary>
    public int itemType1;  
    /// <summary>
    /// 奖励物品1ID
    /// </summary>
    public int itemID1;
    /// <summary>
    /// 奖励物品1数量
    /// </summary>
    public int itemNum1;
    /// <summary>
    /// 奖励物品2类型
    /// </summary>
    public int itemType2;
    /// <summary>
    /// 奖励物品2ID
    /// </summary>
    public int itemID2;
    /// <summary>
    /// 奖励物品2数量
    /// </summary>
    public int itemNum2;
    /// <summary>
    /// 奖励物品3类型
    /// </summary>
    public int itemType3;
    /// <summary>
    /// 奖励物品3ID
    /// </summary>
    public int itemID3;
    /// <summary>
    /// 奖励物品3数量
    /// </summary>
    public int itemNum3;

}
