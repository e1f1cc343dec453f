/*
 * Pairs a fragment's bag record with its equipment template and sorts fragments. Fragments that
 * can be composed, meaning count has reached stack, come first. Ties are broken by higher grade,
 * then higher equipID, then larger count, and 0 is returned only when all of these match.
 */
using UnityEngine;
using System;

public class FragmentDataInfo : IComparable
{

    // 装备背包数据
    public ItemBagInfo fragmentBagInfo;


    // 装备静态数据
    public EquipTemplateVO fragmentTemplateVO;

    #region IComparable 成员

    public int CompareTo(object obj)
    {
        FragmentDataInfo other = (FragmentDataInfo)obj;
        if (other == null)
        {
            return 1;
        }

        // A fragment is composable once count reaches stack: 10 of 10 qualifies, 9 of 10 does not.
        bool canThisCompose = fragmentBagInfo.count >= fragmentTemplateVO.stack;
        bool canOtherCompose = other.fragmentBagInfo.count >= other.fragmentTemplateVO.stack;

        if (canThisCompose == canOtherCompose)
        {
            if (fragmentTemplateVO.grade == other.fragmentTemplateVO.grade)
            {
                if (fragmentTemplateVO.equipID == other.fragmentTemplateVO.equipID)
                {
                    if (fragmentBagInfo.count == other.fragmentBagInfo.count)
                        return 0;
                    else
                        return -fragmentBagInfo.count.CompareTo(other.fragmentBagInfo.count);
                }
                else
                {
                    return -fragmentTemplateVO.equipID.CompareTo(other.fragmentTemplateVO.equipID);
                }
            }
            else
            {
                return -fragmentTemplateVO.grade.CompareTo(other.fragmentTemplateVO.grade);
            }
        }
        else
        {
            // bool.CompareTo ranks true above false, so the negation puts composable fragments
            // first.
            return -canThisCompose.CompareTo(canOtherCompose);
        }
    }

    #endregion
}
