/*
 * Holds a refine's in-progress data next to its finished-result data.
 */
using UnityEngine;

public class EquipRefineInfo
{
    //精炼信息
    public EquipCurSuccinct equipCurSuccinct;
    //完成精炼后信息
    public EquipFinishSuccinct equipFinishSuccinct;
}
