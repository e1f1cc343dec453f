/*
 * Holds one recharge entry's template, month-card info and first-charge flag. Entries are ordered
 * by descending isMonthCard, then by ascending template ID, so type 3 precedes type 1, which
 * precedes ordinary entries (0).
 */
using System;
using UnityEngine;

public class RechargeItemData : IComparable
{
    public bool isGet;
    public ChargeTemplateVO chargeTempVO;
    public MonthCardInfo monthCardInfo;

    public int CompareTo(object obj)
    {
        RechargeItemData tmp = (RechargeItemData)obj;
        if (chargeTempVO.isMonthCard != tmp.chargeTempVO.isMonthCard)
            return -1 * chargeTempVO.isMonthCard.CompareTo(tmp.chargeTempVO.isMonthCard);

        if (chargeTempVO.ID != tmp.chargeTempVO.ID)
            return chargeTempVO.ID.CompareTo(tmp.chargeTempVO.ID);

        return 0;
    }

}
