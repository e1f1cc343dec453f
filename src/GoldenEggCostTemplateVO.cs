using System;

/// <summary>
/// 砸蛋消耗数据VO
/// </summary>
[Serializable]
public class GoldenEggCostTemplateVO
{
    /// <summary>
    /// ID is the smash count, so each row prices one successive smash.
    /// </summary>
    public int ID;//砸蛋次数
    public int cost;//每次消耗
    public GoldenEggCostTemplateVO()
	{
    }
}
