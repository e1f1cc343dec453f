/*
 * Serializable row keyed by ID holding star, rank and two skill strings.
 */
using System;

/// <summary>
/// 开启及游戏技能升级显示VO
/// </summary>
[Serializable]
public class GrowupskillOpenTemplateVO
{
    public int ID;//GrowupskillOpenTemplateVO
    public int star;
    public int rank;
    public string skillOpen;
    public string skillPVP;
}
