using System;

/// <summary>
/// 等级推荐数据VO
/// </summary>
[Serializable]
public class LevelRecommendTemplateVO
{
    /// <summary>
    /// The first slot has no suffix while slots 2 to 4 are numbered, so loops must treat slot 1
    /// separately.
    /// </summary>
    public int level;//等级
    public int itemType;//类型
    public int itemID;//ID
    public int itemNum;//数量
    public int chargeID;//充值ID
    public int value;//价值

    public int itemType2;//类型
    public int itemID2;//ID
    public int itemNum2;//数量

    public int itemType3;//类型
    public int itemID3;//ID
    public int itemNum3;//数量

    public int itemType4;//类型
    public int itemID4;//ID
    public int itemNum4;//数量

    public LevelRecommendTemplateVO()
	{
    }
}
