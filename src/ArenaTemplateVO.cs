/// <summary>
/// ArenaTemplateVO valueObject
/// 竞技场设置表
/// </summary>
using System;

/// <summary>
/// A row of the arena settings table. win and lose are stored as integers from 0 to 2000 and shown
/// as mm:ss.
/// </summary>
[System.Serializable]
public class ArenaTemplateVO
{

    /// <summary>
    /// ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 胜利 (0-2000)[显示](mm:ss)
    /// </summary>
    public int win;
    /// <summary>
    /// 失败(0-2000) [显示](mm:ss)
    /// </summary>
    public int lose;
    /// <summary>
    /// 对应角色等级
    /// </summary>
    public int arenaLv;

}
