using System;

/// <summary>
/// 商店数据VO
/// </summary>
[Serializable]
public class OnSaleShopTemplateVO
{
    public int ID;//ID
    public int itemType;//物品类型
    public int itemID;//物品ID
    public int theNumber;//数量
    public int coinType;//货币类型
    public int price;//价格
    public int stock;//每日库存
    public int weight;//权重
    /// <summary>
    /// A shopType of 1 marks a guild shop row; clubLevel is the guild level needed to show it.
    /// </summary>
    public int shopType;//公会商店填1
    public int clubLevel;//显示的公会等级
    public int dayshowcount;//单日限购次数
    public OnSaleShopTemplateVO()
	{
    }
}
