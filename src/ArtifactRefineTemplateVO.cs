/// <summary>
/// ArtifactRefineTemplateVO valueObject
/// 宝物精炼表
/// </summary>
using System;

/// <summary>
/// A row of the refine table. It gives one stat's type, target, grade and default value within a
/// refine series.
/// </summary>
[System.Serializable]
public class ArtifactRefineTemplateVO
{

    /// <summary>
    /// ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 精炼系列
    /// </summary>
    public int succinctId;
    /// <summary>
    /// 加成属性类型
    /// </summary>
    public int attributeType;
    /// <summary>
    /// 加成对象
    /// </summary>
    public int typeValue;
    /// <summary>
    /// 属性等级
    /// </summary>
    public int attributeGrade;
    /// <summary>
    /// 三围的默认数量
    /// </summary>
    public int attributeValue;
    /// <summary>
    /// 加成显示属性
    /// </summary>
    public int displaylist;

}
