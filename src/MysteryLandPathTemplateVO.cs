using System;

/// <summary>
/// 探宝路径数据VO
/// </summary>
[Serializable]
public class MysteryLandPathTemplateVO
{
    public int pointID; //路径点ID
    /// <summary>
    /// nextPointId and eventBoxId are strings holding lists, not single ints.
    /// </summary>
    public string nextPointId;//下路径点列表（可配合事件池功能）
    public string eventBoxId;//此路径点可用事件列表
    public int awardType;//路径点奖励类型
    public int awardId;//路径点奖励ID
    public int awardNum;//路径点奖励数量

    public MysteryLandPathTemplateVO()
	{
    }
}
