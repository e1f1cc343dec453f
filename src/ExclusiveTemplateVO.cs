using System;

/// <summary>
/// 神器专属属性数据VO
/// </summary>
[Serializable]
public class ExclusiveTemplateVO
{
    public int ID;//编号
    public int artifactID;//神器ID
    /// <summary>
    /// Ties an artifact's attribute bonus to one exclusive hero and grade.
    /// </summary>
    public int ownHero; //专属英雄
    public int attributeType;//属性类型
    public int attributeGrade;//属性等级
    public int attributeValue;//属性值
    public ExclusiveTemplateVO()
	{
    }
}
