using System;

/// <summary>
/// 幸运骰子数据VO
/// </summary>
[Serializable]
public class HappyGoTemplateVO
{
    /// <summary>
    /// ID is the board position; number is the value shown on that square.
    /// </summary>
    public int ID;//编号，游戏中的位置
    public int level;//模板等级
    public int number;//该位置为几
    public int roadType;//独木桥类型，1冰桥2飞桥，3火桥
    public int itemType;//道具类型
    public int itemId;//道具id
    public int itemNum;//道具数量
    public HappyGoTemplateVO()
	{
    }
}
