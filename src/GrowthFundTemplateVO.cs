using System;

/// <summary>
/// 英雄成长基金数据VO
/// </summary>
[Serializable]
public class GrowthFundTemplateVO
{
    public int ID; //编号
    /// <summary>
    /// buy is the gold price and vipLv the VIP level tied to buying the fund.
    /// </summary>
    public int buy;//购买金币
    public int vipLv;//Vip等级
    /// <summary>
    /// Eleven fixed tiers, each a level threshold with a gold and ingot payout; a twelfth tier
    /// needs three new numbered fields.
    /// </summary>
    public int receiveLv1;//可领取等级1
    public int goldIngot1;//可领取赠送金币
    public int profit1;//可领取收益(元宝)
    public int receiveLv2;//可领取等级2
    public int goldIngot2;//可领取赠送金币
    public int profit2;//可领取收益(元宝)
    public int receiveLv3;//可领取等级3
    public int goldIngot3;//可领取赠送金币
    public int profit3;//可领取收益(元宝)
    public int receiveLv4;//可领取等级4
    public int goldIngot4;//可领取赠送金币
    public int profit4;//可领取收益(元宝)
    public int receiveLv5;//可领取等级5
    public int goldIngot5;//可领取赠送金币
    public int profit5;//可领取收益(元宝)
    public int receiveLv6;//可领取等级6
    public int goldIngot6;//可领取赠送金币
    public int profit6;//可领取收益(元宝)
    public int receiveLv7;//可领取等级7
    public int goldIngot7;//可领取赠送金币
    public int profit7;//可领取收益(元宝)
    public int receiveLv8;//可领取等级8
    public int goldIngot8;//可领取赠送金币
    public int profit8;//可领取收益(元宝)
    public int receiveLv9;//可领取等级9
    public int goldIngot9;//可领取赠送金币
    public int profit9;//可领取收益(元宝)
    public int receiveLv10;//可领取等级10
    public int goldIngot10;//可领取赠送金币
    public int profit10;//可领取收益(元宝)
    public int receiveLv11;//可领取等级11
    public int goldIngot11;//可领取赠送金币
    public int profit11;//可领取收益(元宝)
    public GrowthFundTemplateVO()
	{
    }
}
