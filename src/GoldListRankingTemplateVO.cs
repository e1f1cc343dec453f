using System;

/// <summary>
/// 金榜排名Reward数据VO
/// </summary>
[Serializable]
public class GoldListRankingTemplateVO
{
    /// <summary>
    /// ID doubles as the ranking place; textureID picks its icon.
    /// </summary>
    public int ID; //金榜名次
    public int textureID; //图标编号
    public GoldListRankingTemplateVO()
	{
    }
}
