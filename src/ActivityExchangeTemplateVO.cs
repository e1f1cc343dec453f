/// <summary>
/// ActivityExchangeTemplateVO valueObject
/// 兑换材料Boss活动表
/// </summary>
using System;

/// <summary>
/// A row of the exchange table. One reward costs up to four condition items, each given as a type,
/// an id and an amount.
/// </summary>
[System.Serializable]
public class ActivityExchangeTemplateVO
{

    /// <summary>
    /// 兑换促销id
    /// </summary>
    public int exchangeId;
    /// <summary>
    /// 所属活动ID
    /// </summary>
    public int activityId;
    /// <summary>
    /// 类型的排序
    /// </summary>
    public int sort;
    /// <summary>
    /// 兑换次数
    /// </summary>
    public int time;
    /// <summary>
    /// 兑换物品类型
    /// </summary>
    public int rewardType;
    /// <summary>
    /// 兑换物品ID
    /// </summary>
    public int rewardId;
    /// <summary>
    /// 兑换物品数量
    /// </summary>
    public int rewardNum;
    /// <summary>
    /// 条件类型1
    /// </summary>
    public int itemType1;
    /// <summary>
    /// 条件物品ID1
    /// </summary>
    public int itemId1;
    /// <summary>
    /// 条件物品数量1
    /// </summary>
    public int itemNum1;
    /// <summary>
    /// 条件类型2
    /// </summary>
    public int itemType2;
    /// <summary>
    /// 条件物品ID2
    /// </summary>
    public int itemId2;
    /// <summary>
    /// 条件物品数量2
    /// </summary>
    public int itemNum2;
    /// <summary>
    /// 条件类型3
    /// </summary>
    public int itemType3;
    /// <summary>
    /// 条件物品ID3
    /// </summary>
    public int itemId3;
    /// <summary>
    /// 条件物品数量3
    /// </summary>
    public int itemNum3;
    /// <summary>
    /// 条件类型4
    /// </summary>
    public int itemType4;
    /// <summary>
    /// 条件物品ID4
    /// </summary>
    public int itemId4;
    /// <summary>
    /// 条件物品数量4
    /// </summary>
    public int itemNum4;
    /// <summary>
    /// 奖励物品贴图
    /// </summary>
    public int texture;

}
