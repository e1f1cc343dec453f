using System;

/// <summary>
/// 神秘商店数据VO
/// </summary>
[Serializable]
public class MysticalShopTemplateVO
{
    public int ID;//编号
    public int itemType;//商品类型
    public int itemID;//商品ID
    public int itemNum;//商品价数量
    public int coinType;//货币类型
    public int price;//货币价格
    public int weight;//权重
    /// <summary>
    /// isRecommend is 0 or nonzero; lvmin and lvmax bound the player levels eligible for this item.
    /// </summary>
    public int isRecommend;//商店物品推荐（0为不推荐，非零为推荐）
    public int lvmin;//玩家等级（min）
    public int lvmax;//玩家等级（max）
    public int box;
    public int refreshTimes;
    public int mustAppear;
    public MysticalShopTemplateVO()
	{
    }
}
