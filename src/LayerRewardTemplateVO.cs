using System;

/// <summary>
/// 英雄层奖励数据VO 
/// </summary>
[Serializable]
public class LayerRewardTemplateVO
{
    public int ID;//编号
    /// <summary>
    /// Three fixed reward slots tied to reaching reachLayer.
    /// </summary>
    public int reachLayer;//到达层数

    public int itemType1;//道具类型1
    public int itemID1;//道具ID1
    public int itemNum1;//道具数量1

    public int itemType2;//道具类型2
    public int itemID2;//道具ID2
    public int itemNum2;//道具数量2

    public int itemType3;//道具类型3
    public int itemID3;//道具ID3
    public int itemNum3;//道具数量3
    public LayerRewardTemplateVO()
	{
    }
}
