using System;

/// <summary>
/// 欧气转盘数据VO 
/// </summary>
[Serializable]
public class GoldenEggTemplateVO
{
    /// <summary>
    /// One prize slot: item type, id and count, plus an int importance flag.
    /// </summary>
    public int ID;//编号
    public int itemType;//道具类型
    public int itemId;//道具Id
    public int itemNum;//道具数量
    public int isImportant;//是否为重要奖励
    public GoldenEggTemplateVO()
	{
    }
}
