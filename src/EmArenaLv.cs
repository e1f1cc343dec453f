/// <summary>
/// 竞技场：对准新人，对准小白，对准高玩
/// </summary>
public enum EmArenaLv
{
    /// <summary>
    /// League values start at 12, not 0, so a default field matches no league.
    /// </summary>
    Junior = 12,//初级联赛
    Senior = 13,//高级联赛
    Top = 14,   //顶级联赛
}
