using System;

/// <summary>
/// 功勋排行榜奖励数据VO
/// </summary>
[Serializable]
public class OfferTemplateVO
{
    public int offerID;//编号
    /// <summary>
    /// name is a rank label string and nameID its language key.
    /// </summary>
    public string name;//名次
    public string nameID;//名次语言包
    public int itemType;//道具类型
    public int itemID;//道具ID
    public int itemNum;//道具数量
    public int score;//积分
    public int clubExp;//军团经验
    public int ownOffer;//个人功勋
    public int clubOffer;//军团功勋
    public int ownFeats;//个人功绩
    public int vipLevel; //玩家VIP等级要求
    public OfferTemplateVO()
	{
    }
}
