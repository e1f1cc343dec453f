/*
 * Keeps a static list of the items chosen for splitting. AddToSplitList replaces an earlier
 * hero-fragment entry that has the same item ID before appending the new item.
 * GetCountFromSplitListById reads the count chosen for an item, and ReleaseSplitList empties the
 * list.
 */
using System.Collections.Generic;

public class RetrieveDataCenter
{
    private static List<ItemInfo> chooseSplitList = new List<ItemInfo>();
    /// <summary>
    /// Returns the live list rather than a copy, so callers see later changes and can also change
    /// the list themselves.
    /// </summary>
    public static List<ItemInfo> GetSplitList {
        get { return chooseSplitList; }
    }


    public static void DeleteFromSplitListById(ItemInfo itemInfo)
    {
        // Only the two hero-fragment types are removed. Items of any other type are left in place,
        // so AddToSplitList can append several entries with the same ID for them.
        if (itemInfo.itemType != (int)EItemType.HeroDebris && itemInfo.itemType != (int)EItemType.HeroDebrisNotSingle)
        {
            return;
        }
        int id = -1;
        for (int i = 0; i < chooseSplitList.Count; i++)
        {
            ItemInfo curItem = chooseSplitList[i];
            if (curItem.itemId == itemInfo.itemId)
            {
                id = i;
                break;
            }                
        }
        // Only the first entry with a matching ID is removed.
        if (id > -1)
        {
            chooseSplitList.RemoveAt(id);
        }
    }

    public static void AddToSplitList(ItemInfo itemInfo)
    {
        DeleteFromSplitListById(itemInfo);
        chooseSplitList.Add(itemInfo);
    }

    /// <summary>
    /// Returns the count of the first entry with the given ID, or 0 when no entry with that ID has
    /// been chosen.
    /// </summary>
    public static int GetCountFromSplitListById(int itemId)
    {
        int count = 0;
        for (int i = 0; i < chooseSplitList.Count; i++)
        {
            if (chooseSplitList[i].itemId == itemId)
            {
                count = chooseSplitList[i].count;
                break;
            }
        }
        return count;
    }

    public static void ReleaseSplitList()
    {
        chooseSplitList.Clear();
    }
}
