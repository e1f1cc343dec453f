/*
 * Indexes SaleList records by saleID. Call CreateArray, fill its array, then call Init to set the
 * shared instance and build a static dictionary. GetTemplateVO rebuilds that dictionary lazily
 * after Clear. CheckHasID answers from current contents only. AddTemplateVO adds records that the
 * next Init or Clear removes.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaleListDataCenter : StaticDataCenterBase {
    public SaleList[] array = null;
    public static SaleListDataCenter instance = null;
    static private Dictionary<int, SaleList> dict = null;

    public override object[] CreateArray(int arrayNum) {
        array = new SaleList[arrayNum];
        return array;
    }

    public override void Clear() {
        if (dict != null) {
            dict.Clear();
            dict = null;
        }
    }

    public override void Init() {
        instance = this;
        if (dict == null) {
            dict = new Dictionary<int, SaleList>();
        } else {
            dict.Clear();
        }
        for (var i = 0; i < array.Length; i++) {
            // For saleIDs 6, 6, 7, the second 6 is logged and skipped, leaving two entries.
            if (dict.ContainsKey(array[i].saleID) == true) {
                Debug.LogError("SaleList 出现重复的ID " + array[i].saleID);
            } else {
                dict.Add(array[i].saleID, array[i]);
            }
        }
    }

    public static SaleList GetTemplateVO(int id, bool must = true) {
        if (instance == null) {
            return null;
        }

        if (dict == null) {
            instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        } else {
            if (must == true) {
                Debug.LogError("Id=" + id + " isn't found in SaleList");
            }
            return null;
        }
    }

    public static bool CheckHasID(int id) {
        if (instance == null) {
            return false;
        }

        if (dict == null) {
            return false;
        }

        if (dict.ContainsKey(id) == true) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds the record only when CheckHasID reports the id absent. Like every entry added outside
    /// Init, it is lost on the next Init or Clear.
    /// </summary>
    public static void AddTemplateVO(int id, SaleList dataVO) {
        if (dict == null && instance != null) {
            instance.Init();
        }
        if (CheckHasID(id) == false) {
            dict.Add(id, dataVO);
        }
    }
}
