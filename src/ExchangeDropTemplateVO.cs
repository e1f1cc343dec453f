using System;

/// <summary>
/// 兑换掉落表对应配置VO
/// </summary>
[Serializable]
public class ExchangeDropTemplateVO
{
    public int spoilsID;//表随机ID
    public int activityId;//所属活动
    public int itemType;//道具类型
    public int itemID;//道具ID
    public int itemCount;//道具数量
    /// <summary>
    /// This is a weight, not a percent: 30 among weights summing to 120 is a 25% share.
    /// </summary>
    public int itemWeight;//道具权重

    public ExchangeDropTemplateVO()
	{
    }
}
