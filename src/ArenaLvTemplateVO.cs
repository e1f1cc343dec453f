/// <summary>
/// ArenaLvTemplateVO valueObject
/// 竞技场等级表
/// </summary>
using System;

/// <summary>
/// A row of the arena level table. It holds up to three shown items, each as a type and an id.
/// </summary>
[System.Serializable]
public class ArenaLvTemplateVO
{
    /// <summary>
    /// 序号
    /// </summary>
    public int ID;
    /// <summary>
    /// 等级
    /// </summary>
    public int arenaLv;
    /// <summary>
    /// 怪物波次等级
    /// </summary>
    public int waveID;
    /// <summary>
    /// 竞技场称号
    /// </summary>
    public string arenaName;
    /// <summary>
    /// 竞技场称号ID
    /// </summary>
    public string arenaNameId;
    /// <summary>
    /// 展示奖励类型1
    /// </summary>
    public int showItemType1;
    /// <summary>
    /// 展示物品ID1
    /// </summary>
    public int showItemId1;
    /// <summary>
    /// 展示奖励类型2
    /// </summary>
    public int showItemType2;
    /// <summary>
    /// 展示物品ID2
    /// </summary>
    public int showItemId2;
    /// <summary>
    /// 展示奖励类型3
    /// </summary>
    public int showItemType3;
    /// <summary>
    /// 展示物品ID3
    /// </summary>
    public int showItemId3;

}
