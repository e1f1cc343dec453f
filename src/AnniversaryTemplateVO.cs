/// <summary>
/// AnniversaryTemplateVO valueObject
/// 答题周年庆奖励
/// </summary>
using System;

/// <summary>
/// A row of the anniversary quiz reward table. Each row gives one item by type, id and amount.
/// </summary>
[System.Serializable]
public class AnniversaryTemplateVO
{

    /// <summary>
    /// ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 活动类型
    /// </summary>
    public int activityType;  
    /// <summary>
    /// 物品类型
    /// </summary>
    public int itemType;
    /// <summary>
    /// 物品ID
    /// </summary>
    public int itemId;
    /// <summary>
    /// 物品数量
    /// </summary>
    public int itemNum;

}
