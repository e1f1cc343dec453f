using System;

/// <summary>
/// 探宝特性数据VO
/// </summary>
[Serializable]
public class MysteryLandHeroTemplateVO
{
    public int heroTrait; //英雄特性
    /// <summary>
    /// Keyed by heroTrait; lifeNum converts life and maxRandom caps random events.
    /// </summary>
    public int lifeNum;//生命转化系数
    public int maxRandom;//随机发生事件次数上限

    public MysteryLandHeroTemplateVO()
	{
    }

}
