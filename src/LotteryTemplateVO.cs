using System;

/// <summary>
/// 奖池数据VO
/// </summary>
[Serializable]
public class LotteryTemplateVO
{
    public int ID;//编号
    public int treasureType;//藏宝类型
    public int picture;//宝箱图标
    public int itemType;//消耗道具类型
    public int itemID;//消耗道具ID
    public int itemNum;//消耗道具数量
    /// <summary>
    /// itemTenNum is the cost of ten draws, set separately from ten times itemNum.
    /// </summary>
    public int itemTenNum;//十次消耗道具数量
    public int rewardType;//十次概率提升类型
    public int rewardID;//增加物品概率物品ID
    public int rewardNum;//增加物品概率物品数量
    public int library;//抽中道具库
    public int tenTimes;//达到十次必须有什么（功能类型）
    public int freeType;//免费刷新类型
    public int freeNum;//免费刷新(次)
    /// <summary>
    /// In milliseconds: 3600000 is one hour, unlike countDown, which is in days.
    /// </summary>
    public int freeCD;//免费刷新间隔(毫秒)
    public int countDown;//活动倒计时（天）
    public string treasureName;//藏宝馆名称
    public int tenNum;//十次获得道具数量
    public int oneNum;//一次获得道具数量

    public int isDiamond;//是否是钻石抽奖
    public int showType;//显示物品类型
    public int showID;//显示物品ID
    public int showNum;//显示物品数量 
    public LotteryTemplateVO()
	{
}
}
