/*
 * Orders items by data.type ascending, then by data.lv descending; equal type and level give 0.
 */
using System;

// 饰品item的model类

public class OrnamentRoleInfoItemData : IComparable
{
	public RoleInfo data;

    public OrnamentsTemplateVO ornamentChipsTemVO;

    public int CompareTo(object obj)
    {
        // Throws if obj is not an OrnamentRoleInfoItemData.
        OrnamentRoleInfoItemData objItemData = (OrnamentRoleInfoItemData)obj;

        if (this.data.type != objItemData.data.type)
        {
            return (this.data.type).CompareTo(objItemData.data.type);
        }
        else
        {
            if (this.data.lv != objItemData.data.lv)
            {
                return -1 * (this.data.lv).CompareTo(objItemData.data.lv);
            }
        }
        return 0;
    }
}
