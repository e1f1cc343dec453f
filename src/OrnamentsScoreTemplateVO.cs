using System;

/// <summary>
/// ---饰品评分的数据VO
/// </summary>
[Serializable]
public class OrnamentsScoreTemplateVO
{
    public int ID;//道具ID
    public int grade;//道具类型
    public int refineLv;//饰品评分
    /// <summary>
    /// The score for one grade at one refine level.
    /// </summary>
    public int ornamentsScore;//饰品评分
}
