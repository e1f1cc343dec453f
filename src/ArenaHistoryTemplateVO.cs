using System;

/// <summary>
/// 静态表案例
/// </summary>
[System.Serializable]
public class ArenaHistoryTemplateVO
{
    /// <summary>
    /// A rank band from rankedCap to rankedBottom, tied to one arena level.
    /// </summary>
    public int    ID;

    /// <summary>
    /// 排名上限
    /// </summary>
    public int    rankedCap;

    /// <summary>
    /// 排名下限
    /// </summary>
    public int    rankedBottom;    

    /// <summary>
    /// 奖励角色代币数
    /// </summary>
    public int    rmb;    

    /// <summary>
    /// 对应角色等级
    /// </summary>
    public int arenaLv;
}
