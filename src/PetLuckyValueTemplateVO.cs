using System;

/// <summary>
/// 幸运值对应淬炼概率数据VO 
/// </summary>
[Serializable]
public class PetLuckyValueTemplateVO
{
    public int ID;//编号
    /// <summary>
    /// A row covers values from petValuelow to petValueup.
    /// </summary>
    public int petValuelow;//淬炼值下限
    public int petValueup;//淬炼值上限
    public string describe;//描述
    public PetLuckyValueTemplateVO()
	{
    }
}
