/*
 * Pairs an item's bag record with its template and sorts items by template sort value, then by
 * item ID, both ascending.
 */
using UnityEngine;
using System;

public class ItemDataInfo : IComparable
{

    // 装备背包数据
    public ItemBagInfo itemBagInfo;


    // 装备静态数据
    public ItemTemplateVO itemTemplateVO;

    #region IComparable 成员
    public int CompareTo(object other)
    {
        ItemDataInfo o_info = (ItemDataInfo)other;
        if (o_info == null)
        {
            return 1;
        }

        // A missing template on either side returns -1 whichever side it is on, so two such items
        // each compare as smaller than the other.
        if (null == this.itemTemplateVO || null == o_info.itemTemplateVO)
            return -1;

        if (this.itemTemplateVO.sort == o_info.itemTemplateVO.sort)
            return this.itemTemplateVO.itmeID.CompareTo(o_info.itemTemplateVO.itmeID);

        return this.itemTemplateVO.sort.CompareTo(o_info.itemTemplateVO.sort);
    }
    #endregion

}
