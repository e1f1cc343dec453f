using System;

/// <summary>
/// 神秘商店盒子数据VO
/// </summary>
[Serializable]
public class MysticalShopBoxTemplateVO
{
    public int ID;//商品ID
    public int weight;//权重
    public int dailyLimit;//每日上万
    /// <summary>
    /// lvmin and lvmax bound the player levels this box applies to.
    /// </summary>
    public int lvmin;//玩家等级（min）
    public int lvmax;//玩家等级（max）
    public string des;
    public MysticalShopBoxTemplateVO()
	{
    }
}
