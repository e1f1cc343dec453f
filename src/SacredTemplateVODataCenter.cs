/*
 * Indexes SacredTemplateVO records by ID. After CreateArray's array is filled, Init builds a
 * static dictionary and sets the shared instance. GetTemplateVO is the only accessor, and it
 * rebuilds the dictionary after Clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class SacredTemplateVODataCenter : StaticDataCenterBase {
    public SacredTemplateVO[] array = null;
    public static SacredTemplateVODataCenter instance = null;
    static private Dictionary<int, SacredTemplateVO> dict = null;

    public override object[] CreateArray(int arrayNum) {
        array = new SacredTemplateVO[arrayNum];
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
            dict = new Dictionary<int, SacredTemplateVO>();
        } else {
            dict.Clear();
        }
        for (var i = 0; i < array.Length; i++) {
            // Repeated IDs are logged, and only the first occurrence is indexed.
            if (dict.ContainsKey(array[i].ID) == true) {
                Debug.LogError("SacredTemplateVO 出现重复的ID " + array[i].ID);
            } else {
                dict.Add(array[i].ID, array[i]);
            }
        }
    }

    public static SacredTemplateVO GetTemplateVO(int id, bool must = true) {
        if (dict == null) {
            // This rebuild goes through instance, so a prior Init has to have set it.
            instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        } else {
            if (must == true) {
                Debug.LogError("Id=" + id + " isn't found in SacredTemplateVO");
            }
            return null;
        }
    }
}
