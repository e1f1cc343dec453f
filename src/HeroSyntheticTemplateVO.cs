using System;

/// <summary>
/// 英雄碎片合成转化数据VO
/// </summary>
[Serializable]
public class HeroSyntheticTemplateVO
{
    public int itemID;//碎片ID
    public int type;//碎片类型
    /// <summary>
    /// synthetic holds the composition formula as a string, not a number.
    /// </summary>
    public string synthetic;//合成公式
    public string name;

}
