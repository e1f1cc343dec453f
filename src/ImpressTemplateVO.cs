using System;

/// <summary>
/// 冒险印象数据VO
/// </summary>
[Serializable]
public class ImpressTemplateVO
{
    /// <summary>
    /// Keyed by impress value; gold and silver are reward caps, not fixed amounts.
    /// </summary>
    public int  impress;//印象值
    public int gold; //奖励金币上限值
    public int silver; //奖励银币上限值
    public int  frequencyCorrection;//刷新次数修正
    public ImpressTemplateVO()
	{
    }
}
