using System;

/// <summary>
/// 后宫常量数据VO
/// </summary>
[Serializable]
public class HaremConstantTemplateVO
{
    public int ID;//编号
    /// <summary>
    /// A single row of global limits for interactions and gifting.
    /// </summary>
    public int interactionTimes;//互动次数（和后宫上限绑定  R4W9：50上限）
    public int likingDegree;//互动好感度限制
    public int giftId;//礼物赠送ID
    public int giftLiking;//礼物赠送的好感度
    public HaremConstantTemplateVO()
	{
    }
}
