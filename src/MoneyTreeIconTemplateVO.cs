using System;

/// <summary>
/// 摇钱树图标数据VO
/// </summary>
[Serializable]
public class MoneyTreeIconTemplateVO
{
    public int ID;//编号
    /// <summary>
    /// One row per stage, holding its selected and unselected background icons.
    /// </summary>
    public int times;//阶段
    public int choose;//图标背景选中
    public int unchoose;//图标背景未选中
    public MoneyTreeIconTemplateVO()
	{
       
    }
}
