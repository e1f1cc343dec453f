/*
 * Shows the club log list. Opening the page registers UpdateClubLogInfo for CLUB_LOG_INFO and
 * requests the data, and closing removes the callback. Each delivery sorts ClubDataCenter.logInfo
 * newest first and then hands it to the grid.
 */
using System;
using UnityEngine;

public class UIClubInfoLogPage : MonoBehaviour
{
    public UISuperGrid logGrid;
    public GameObject logPerfab;

    public void OpenThisPanel()
    {
        //被打开后的设置
        gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_LOG_INFO, UpdateClubLogInfo, true);
    }

    public void CloseThisPanel()
    {
        //被关闭后的设置
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_LOG_INFO, UpdateClubLogInfo);
        gameObject.SetActive(false);
    }

    void UpdateClubLogInfo(params object[] paras)
    {
        ClubDataCenter.logInfo.Sort(SortLogInfo);
        logGrid.SetInfoList<LogInfoBean>(ClubDataCenter.logInfo, logPerfab, true, false);
    }

    static int SortLogInfo(LogInfoBean logA, LogInfoBean logB)
    {
        // Negating CompareTo puts the larger logTime first, so a log at 200 comes before one at
        // 100.
        return -logA.logTime.CompareTo(logB.logTime);
    }
}
