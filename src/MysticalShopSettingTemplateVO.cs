using System;

/// <summary>
/// 神秘商店抽搐设置数据VO
/// </summary>
[Serializable]
public class MysticalShopSettingTemplateVO
{
    public int ID;//编号
    public int freeNum;//免费刷新(次)
    /// <summary>
    /// In milliseconds: 7200000 is a two-hour free refresh interval.
    /// </summary>
    public int freeCD;//免费刷新间隔(毫秒)
    public int refreshNum;//玩家消耗后刷新次数
    public int itemType;//消耗货币类型
    public int itemID;//消耗货币ID
    public int itemNum;//消耗货币数量
    public int goldConsumption;//消耗金币数量
    public MysticalShopSettingTemplateVO()
	{
    }
}
