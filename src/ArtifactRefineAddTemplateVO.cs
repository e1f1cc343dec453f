/// <summary>
/// ArtifactRefineAddTemplateVO valueObject
/// 精炼加成数量表
/// </summary>
using System;

/// <summary>
/// A row of the refine bonus table. It gives the bonus value at each refine count.
/// </summary>
[System.Serializable]
public class ArtifactRefineAddTemplateVO
{

    /// <summary>
    /// ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 精炼加成数量
    /// </summary>
    public int num;
    /// <summary>
    /// 精炼
    /// </summary>
    public int addValue;

}
