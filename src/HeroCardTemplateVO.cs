using System;

/// <summary>
/// 英雄卡数据VO
/// </summary>
[Serializable]
public class HeroCardTemplateVO
{
    /// <summary>
    /// Each row is one item in a card box, with its odds.
    /// </summary>
    public int ID;//盒子ID
    public int boxID;//盒子ID
    public int itemType;//道具类型
    public int itemId;//道具ID
    public int item;//道具数量
    public int odds;//几率
    public HeroCardTemplateVO()
	{
    }
}
