/// <summary>
/// Task row: level, a description key whose # marks are filled by type, a completion condition with
/// up to three values, two display conditions, three rewards, a shortcut target and a guide flag.
/// Each reward is a type, an ID and an amount, and the three belong together.
/// </summary>
[System.Serializable]
public class TaskTemplateVO {
    /// <summary>
    /// 任务Id
    /// </summary>
    public int taskID;
    /// <summary>
    /// 任务等级
    /// </summary>
    public int level;
    /// <summary>
    /// 任务描述语言ID
    /// </summary>
    public string depictID;
    /// <summary>
    /// 与任务描述语言中#相匹配的条件类型
    /// </summary>
    public int type;
    /// <summary>
    /// 任务完成条件
    /// </summary>
    public int conditions;
    /// <summary>
    /// 任务完成条件值
    /// </summary>
    public int value;
    /// <summary>
    /// 任务完成条件值2
    /// </summary>
    public int value2;
    /// <summary>
    /// 任务完成条件值3
    /// </summary>
    public int value3;
    /// <summary>
    /// 玩家需要达成什么条件[条件类型]才能显示该任务
    /// </summary>
    public int open;
    /// <summary>
    /// 玩家需要达成什么条件[条件值]才能显示该任务
    /// </summary>
    public int openValue;
    /// <summary>
    /// 玩家需要达成什么条件[条件类型]才能显示该任务
    /// </summary>
    public int open2;
    /// <summary>
    /// 玩家需要达成什么条件[条件值]才能显示该任务
    /// </summary>
    public int openValue2;
    /// <summary>
    /// 完成任务奖励类型1
    /// </summary>
    public int rewardType1;
    /// <summary>
    /// 完成任务奖励ID1
    /// </summary>
    public int rewardID1;
    /// <summary>
    /// 完成任务奖励数量1
    /// </summary>
    public int reward1;
    /// <summary>
    /// 完成任务奖励类型2
    /// </summary>
    public int rewardType2;
    /// <summary>
    /// 完成任务奖励ID2
    /// </summary>
    public int rewardID2;
    /// <summary>
    /// 完成任务奖励数量2
    /// </summary>
    public int reward2;
    /// <summary>
    /// 完成任务奖励类型3
    /// </summary>
    public int rewardType3;
    /// <summary>
    /// 完成任务奖励ID3
    /// </summary>
    public int rewardID3;
    /// <summary>
    /// 完成任务奖励数量3
    /// </summary>
    public int reward3;
    /// <summary>
    /// 快捷前往系统模块编号
    /// </summary>
    public int gotoID;
    /// <summary>
    /// V控制文本
    /// </summary>
    public string tipsID;
    /// <summary>
    /// 该任务是否是新手任务
    /// </summary>
    public int guideID;
}
