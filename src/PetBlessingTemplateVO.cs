using System;

/// <summary>
/// 祝福值对应的几率数据VO 
/// </summary>
[Serializable]
public class PetBlessingTemplateVO
{
    public int ID;//编号
    public int group;//组
    /// <summary>
    /// lowerLimit and upperLimit bound one blessing range within group.
    /// </summary>
    public int lowerLimit;//下限
    public int upperLimit;//上限
    public int fullValueProbability;//满值概率
    public PetBlessingTemplateVO()
	{
    }
}
