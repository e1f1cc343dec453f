using System;

/// <summary>
/// 针饰品等级属性VO
/// </summary>
[Serializable]
public class OrnamentsUpTemplateVO
{
    public int ID;//道具ID
    public int grade;
    public int lv;//饰品等级
    public int exp;//饰品经验
    /// <summary>
    /// exp is this level's experience and totalExp the running total up to it.
    /// </summary>
    public int totalExp;//饰品总经验
    public int LimitLv;//最大等级
}
