/*
 * Task trace window: it registers itself as the static instance in Awake and refills its grid with
 * the given task entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITaskTracePanel : MonoBehaviour
{
    public UISuperGrid itemList;
    public GameObject listItemPrefab;
    public static UITaskTracePanel instance;

    void Awake() 
    {
        instance = this;
    }

	//更新任务追踪窗口任务模块
	public void UpdataTaskTraceList(List<UITaskInfoData> infoDatas)
    {
        itemList.SetInfoList(infoDatas, listItemPrefab);
    }
}
