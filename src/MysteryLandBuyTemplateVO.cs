using System;

/// <summary>
/// 探宝购买数据VO 
/// </summary>
[Serializable]
public class MysteryLandBuyTemplateVO
{
    public int ID;//编号
    /// <summary>
    /// Keyed by reset count, so each further reset has its own diamond price.
    /// </summary>
    public int resetNum;//重置次数
    public int price;//钻石价格
    public MysteryLandBuyTemplateVO()
	{
    }
}
