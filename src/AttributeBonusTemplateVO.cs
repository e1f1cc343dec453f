/// <summary>
/// AttributeBonusTemplateVO valueObject
/// 和英雄出战方的加成
/// </summary>
using System;

/// <summary>
/// A row of the attribute bonus table. It gives the bonus factor for one attribute type at one star
/// level.
/// </summary>
[System.Serializable]
public class AttributeBonusTemplateVO
{

    /// <summary>
    /// 序列ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 使用的星级
    /// </summary>
    public int useStar;
    /// <summary>
    /// 加成的属性类型
    /// </summary>
    public int attributeType;
    /// <summary>
    /// 加成的比例因子
    /// </summary>
    public int attribute;

}
