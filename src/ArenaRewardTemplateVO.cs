/// <summary>
/// ArenaRewardTemplateVO valueObject
/// 竞技场等级奖励表
/// </summary>
using System;

/// <summary>
/// A row of the arena level reward table. A rank band gives up to three rewards, each as a type, an
/// id and an amount.
/// </summary>
[System.Serializable]
public class ArenaRewardTemplateVO
{

    /// <summary>
    /// 序号
    /// </summary>
    public int ID;  
    /// <summary>
    /// 排名上限
    /// </summary>
    public int rankedCap;
    /// <summary>
    /// 排名下限
    /// </summary>
    public int rankedBottom;  
	/// <summary>
	/// 提示内容
	/// </summary>
	public string rewardExplainID;  

    /// <summary>
    /// 物品奖励类型1
    /// </summary>
    public int itemRewardType1;
    /// <summary>
    /// 物品/奖励ID1
    /// </summary>
    public int itemRewardID1;
    /// <summary>
    /// 物品奖励数量1
    /// </summary>
    public int itemRewardAmount1;
    /// <summary>
    /// 物品奖励类型2
    /// </summary>
    public int itemRewardType2;
    /// <summary>
    /// 物品/奖励ID2
    /// </summary>
    public int itemRewardID2;
    /// <summary>
    /// 物品奖励数量2
    /// </summary>
    public int itemRewardAmount2;
    /// <summary>
    /// 物品奖励类型3
    /// </summary>
    public int itemRewardType3;
    /// <summary>
    /// 物品/奖励ID3
    /// </summary>
    public int itemRewardID3;
    /// <summary>
    /// 物品奖励数量3
    /// </summary>
    public int itemRewardAmount3;
    /// <summary>
    /// 对应角色等级
    /// </summary>
    public int arenaLv;

}
