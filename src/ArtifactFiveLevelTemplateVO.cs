/// <summary>
/// ArtifactFiveLevelTemplateVO valueObject
/// 五行等级表
/// </summary>
using System;

/// <summary>
/// A row of the five-element level table. It holds the experience needed for the next level and the
/// experience returned on refining.
/// </summary>
[System.Serializable]
public class ArtifactFiveLevelTemplateVO
{

    /// <summary>
    /// ID
    /// </summary>
    public int id;
    /// <summary>
    /// 五行类型
    /// </summary>
    public int fiveType;
    /// <summary>
    /// 五行等级
    /// </summary>
    public int fiveLevel;
    /// <summary>
    /// 升级所需经验
    /// </summary>
    public int needExp;
    /// <summary>
    /// 属性加成
    /// </summary>
    public int attributeValue;
    /// <summary>
    /// 炼化返还经验
    /// </summary>
    public int inheritcost;

}
