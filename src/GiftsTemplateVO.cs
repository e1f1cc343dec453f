using System;

/// <summary>
/// 礼包数据VO
/// </summary>
[Serializable]
public class GiftsTemplateVO
{
    public int ID;//礼包ID
    public int TypeID;//礼包类型
    public int statusID;//礼包状态
    /// <summary>
    /// Four fixed item slots; a fifth item needs new fields, and unset slots read as 0.
    /// </summary>
    public int itemType1;//道具类型1
    public int itemID1;//道具ID1
    public int itemNum1;//道具数量1
    public int itemType2;//道具类型2
    public int itemID2;//道具ID2
    public int itemNum2;//道具数量2
    public int itemType3;//道具类型3
    public int itemID3;//道具ID3
    public int itemNum3;//道具数量3
    public int itemType4;//道具类型4
    public int itemID4;//道具ID4
    public int itemNum4;//道具数量4
    public int vipExp;//VIP经验
    public int openLevel;//开放等级
    public int openWave;//开放波数
    public int Limit;//购买上限
    public int mode;//模式
    public int coinType;//货币类型
    public int costitemNum;//数量

    public GiftsTemplateVO()
	{
    }
}
