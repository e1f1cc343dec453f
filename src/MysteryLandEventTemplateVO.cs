using System;

/// <summary>
/// 探宝事件池数据VO 
/// </summary>
[Serializable]
public class MysteryLandEventTemplateVO
{
    public int eventId;//事件ID
    public int eventType;//事件类型（0：神秘旅行者，1：暗夜野蛮人，2：真实鹖鸣社）
    /// <summary>
    /// In ten-thousandths: 500 gives this event a 5% chance.
    /// </summary>
    public int proportion;//概率（万分比）
    public int head;//事件头像
    public string headName;//头像名称
    public string headDesc;//头像描述
    public string eventDesc;//事件背景描述

    /// <summary>
    /// Four fixed choices, each with behavior, dialogue, cost, reward and end text; behaviorType 0
    /// is none, 1 accept, 2 refuse and 3 custom.
    /// </summary>
    public int behaviorType1;//行为类型（0：什么都不做，1：接受，2：拒绝，3：自定义选项）
    public string behaviorDesc_1;//自定义人物对话
    public int costType1;//消耗类型 
    public int costID1;//消耗 ID
    public int costNum1;//消耗数量
    public int takeType1; //奖励类型
    public int takeID1; //奖励ID
    /// <summary>
    /// takenum has a lower-case n in every slot, and serialized names must match exactly.
    /// </summary>
    public int takenum1; //奖励数量
    public string endDesc1; //事件结束描述

    public int behaviorType2;//行为类型（0：什么都不做，1：接受，2：拒绝，3：自定义选项）
    public string behaviorDesc_2;//自定义人物对话
    public int costType2;//消耗类型 
    public int costID2;//消耗 ID
    public int costNum2;//消耗数量
    public int takeType2; //奖励类型
    public int takeID2; //奖励ID
    public int takenum2; //奖励数量
    public string endDesc2; //事件结束描述

    public int behaviorType3;//行为类型（0：什么都不做，1：接受，2：拒绝，3：自定义选项）
    public string behaviorDesc_3;//自定义人物对话
    public int costType3;//消耗类型 
    public int costID3;//消耗 ID
    public int costNum3;//消耗数量
    public int takeType3; //奖励类型
    public int takeID3; //奖励ID
    public int takenum3; //奖励数量
    public string endDesc3; //事件结束描述


    public int behaviorType4;//行为类型（0：什么都不做，1：接受，2：拒绝，3：自定义选项）
    public string behaviorDesc_4;//自定义人物对话
    public int costType4;//消耗类型 
    public int costID4;//消耗 ID
    public int costNum4;//消耗数量
    public int takeType4; //奖励类型
    public int takeID4; //奖励ID
    public int takenum4; //奖励数量
    public string endDesc4; //事件结束描述

    public MysteryLandEventTemplateVO()
	{
    }
}
