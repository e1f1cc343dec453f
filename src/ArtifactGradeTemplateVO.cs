/// <summary>
/// ArtifactGradeTemplateVO valueObject
/// 宝物等级表
/// </summary>
using System;

/// <summary>
/// A row of the artifact grade table. It holds the item costs and requirements for advancing and
/// for enhancing at each grade.
/// </summary>
[System.Serializable]
public class ArtifactGradeTemplateVO
{

    /// <summary>
    /// ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 精炼等级
    /// </summary>
    public int grade;
    /// <summary>
    /// 精炼作为材料物品类型
    /// </summary>
    public int advanceItmeType;
    /// <summary>
    /// 精炼作为材料物品ID
    /// </summary>
    public int advanceItmeID;
    /// <summary>
    /// 精炼作为材料物品数量
    /// </summary>
    public int advanceItmeNum;
    /// <summary>
    /// 宝物突破阶段等级需求
    /// </summary>
    public int advanceNeedArtifactGrade;
    /// <summary>
    /// 不同品质宝物等级的数量需求
    /// </summary>
    public int advanceArtifactNum;
    /// <summary>
    /// 阶位需求
    /// </summary>
    public int advanceNeedFiveLv;
    /// <summary>
    /// 所需英雄阶位
    /// </summary>
    public int needHeroAdvance;
    /// <summary>
    /// 强化所需物品类型
    /// </summary>
    public int intensiveItmeType;
    /// <summary>
    /// 强化所需物品ID
    /// </summary>
    public int intensiveItmeID;
    /// <summary>
    /// 强化所需物品数量
    /// </summary>
    public int intensiveItmeNum;

}
