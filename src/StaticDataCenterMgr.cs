using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the root of the static-data GameObject and lists its tables: one child GameObject per
/// table, each named after its data center and holding that StaticDataCenterBase component.
/// StaticDataCenter.InitDataMap walks dataCenterList of the copy that woke last.
/// </summary>
public class StaticDataCenterMgr : MonoBehaviour
{
    public static StaticDataCenterMgr _instance;

    public List<GameObject> dataCenterList = new List<GameObject>();

    private void Awake()
    {
        StaticDataCenterMgr._instance = this;
    }
}
