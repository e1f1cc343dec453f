/*
 * Pairs a lottery template with its server info; sorting orders entries by template ID, ascending.
 */
using System;

public class TreasureItemData : IComparable
{
    public LotteryTemplateVO treasureTempVO;

    public LotteryInfo treasureInfo;

    public int CompareTo(object obj)
    {
        TreasureItemData tmpVO = (TreasureItemData)obj;
        return treasureTempVO.ID.CompareTo(tmpVO.treasureTempVO.ID);
    }
}
