/// <summary>
/// ActivityWonderfulTemplateVO valueObject
/// 活动宝箱表
/// </summary>
using System;

/// <summary>
/// A row of the activity box table. odds is an integer chance weight, and isGold is an integer
/// flag.
/// </summary>
[System.Serializable]
public class ActivityWonderfulTemplateVO
{

    /// <summary>
    /// ID
    /// </summary>
    public int ID;  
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
    /// <summary>
    /// 触发概率
    /// </summary>
    public int odds;  
    /// <summary>
    /// 是否1元大奖
    /// </summary>
    public int isGold;  

}
