/// <summary>
/// ActiveTemplateVO valueObject
/// 活动奖励类型表（诛神活动、答题活动）
/// </summary>
using System;

/// <summary>
/// A row of the activity reward table. Up to three rewards, each given as a type, an id and an
/// amount.
/// </summary>
[System.Serializable]
public class ActiveTemplateVO
{

    /// <summary>
    /// 活动ID
    /// </summary>
    public int id;
    /// <summary>
    /// 活力值1
    /// </summary>
    public int activeNum1;
    /// <summary>
    /// 活力值2
    /// </summary>
    public int activeNum2;
    /// <summary>
    /// 物品奖励类型 1
    /// </summary>
    public int itemRewardType1;
    /// <summary>
    /// 物品/奖励ID 1
    /// </summary>
    public int itemRewardID1;
    /// <summary>
    /// 物品/奖励数量 1
    /// </summary>
    public int itemRewardAmount1;
    /// <summary>
    /// 物品奖励类型 2
    /// </summary>
    public int itemRewardType2;
    /// <summary>
    /// 物品/奖励ID 2
    /// </summary>
    public int itemRewardID2;
    /// <summary>
    /// 物品/奖励数量 2
    /// </summary>
    public int itemRewardAmount2;
    /// <summary>
    /// 物品奖励类型 3
    /// </summary>
    public int itemRewardType3;
    /// <summary>
    /// 物品/奖励ID 3
    /// </summary>
    public int itemRewardID3;
    /// <summary>
    /// 物品/奖励数量 3
    /// </summary>
    public int itemRewardAmount3;

}
