/*
 * Task list panel. Opening sends a panel-open message, resuming requests task data and closing
 * removes it; the show methods fill the grid or the reward result panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITaskPanel : UIPanelCtrlBase
{
    public UISuperGrid itemList;
    public GameObject listItemPrefab;
    TaskResultPanel resultPanel;

    protected override void _OnOpen(params object[] obj)
    {
        // The open message goes out before the base class open runs.
        SystemCGMessage.CG_OpenPanle(3);
        base._OnOpen(obj);
    }
    protected override void _OnPause()
    {
        base._OnPause();
    }
    protected override void _OnResume()
    {
        base._OnResume();
        TaskLogic.GetInstance().RequestTaskData();
    }
    protected override void _OnClose()
    {
        base._OnClose();
        TaskLogic.GetInstance().RemoveTaskData();
    }

    public void ShowTaskList(List<UITaskInfoData> infoDatas)
    {
        itemList.SetInfoList(infoDatas, listItemPrefab);
    }
    public void ShowTaskReward(List<RewardData> rewardInfo)
    {
        resultPanel.gameObject.SetActive(true);
        resultPanel.SetContent(rewardInfo);
    }
}
