/// <summary>
/// ArtifactRefineCostTemplateVO valueObject
/// 宝物精炼消耗表
/// </summary>
using System;

/// <summary>
/// A row of the refine cost table, keyed by count. It holds the item or diamond cost plus the
/// pre-cost for locking.
/// </summary>
[System.Serializable]
public class ArtifactRefineCostTemplateVO
{

    /// <summary>
    /// ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 洗练次数
    /// </summary>
    public int lockNum;
    /// <summary>
    /// 更换消耗物品
    /// </summary>
    public int costItem;
    /// <summary>
    /// 钻石消耗
    /// </summary>
    public int costDiamond;
    /// <summary>
    /// 锁定预消耗类型
    /// </summary>
    public int lockCostItemType;
    /// <summary>
    /// 锁定预消耗物品Id
    /// </summary>
    public int lockCostItemId;
    /// <summary>
    /// 锁定预消耗数量
    /// </summary>
    public int lockCostItemNum;

}
