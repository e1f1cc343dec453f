/*
 * The daily-task screen. It lists the tasks, shows the points progress and four chests, and binds
 * the guide marker to the first row. While the panel is open, it listens to DynamicDataCenter:
 * list, update and reward data refresh the grid, and points data refresh the slider and chests. It
 * removes those callbacks on close. The chests stay hidden until animMgr reports its opening
 * animation finished.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDailyTaskPanel : UIPanelCtrlBase
{
    public UISuperGrid superGrid;

    public GameObject itemPerfab;

    public UIImageCtrl jifenImage;
    public UILabel integralLabel;
    public UISlider progressSlider;

    public List<UIDailyTaskBox> taskBoxList;

    private const int BoxNum = 4;

    public GuideMountPointCtrl guideMountPoint;

    UIDailyTaskBox curBox;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        SetBoxActive(true);

        guideMountPoint.gameObject.SetActive(false);

        SystemCGMessage.CG_OpenPanle(4, false);

        DynamicDataCenter.RequestData(EmDataType.DailyTaskList, RefreshTaskList, true);
        DynamicDataCenter.RequestData(EmDataType.DailyTaskUpdate, RefreshTaskList, true);
        DynamicDataCenter.RequestData(EmDataType.DailyTaskReward, RefreshTaskList, true);
        DynamicDataCenter.RequestData(EmDataType.DailyTaskIntegral, RefreshIntegral, true);

        // The chests are active while the requests are made and hidden afterwards. animMagrOver
        // shows them again once the animation ends.
        SetBoxActive(false);

        animMgr.playOverCallBack = animMagrOver;
    }

    void animMagrOver()
    {
        SetBoxActive(true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskList, RefreshTaskList);
        DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskUpdate, RefreshTaskList);
        DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskReward, RefreshTaskList);
        DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskIntegral, RefreshIntegral);

        SetBoxActive(false);
    }

    protected override void _OnPause()
    {
        base._OnPause();
        SetBoxActive(false);
    }

    protected override void _OnResume()
    {
        base._OnResume();
    }

    void SetBoxActive(bool active)
    {
        for (int i = 0; i < taskBoxList.Count; i++)
        {
            taskBoxList[i].gameObject.SetActive(active);
        }
    }

    void RefreshTaskList(params object[] paras)
    {
        List<DailyTaskData> list = DailyTaskDatacenter.GetDailyTaskList();

        list.Sort();

        RefreshGrid(list);
    }

    void RefreshIntegral(params object[] paras)
    {
        // Chest 4's code is taken as the maximum. For example, 60 points against code 120 gives a
        // slider value of 0.5 and the label "60/120".
        int maxIntegral = dailychestTemplateVODataCenter.GetTemplateVO(4, true).code;

        progressSlider.value = (float)DailyTaskDatacenter.integral / maxIntegral;
        integralLabel.text = DailyTaskDatacenter.integral + "/" + maxIntegral;

        RefreshTaskBoxs();
    }

    /// <summary>
    /// Chest template ids 1 to BoxNum map to taskBoxList indexes 0 to BoxNum-1, so the list needs
    /// at least BoxNum entries.
    /// </summary>
    public void RefreshTaskBoxs()
    {
        for (int i = 0; i < BoxNum; i++)
        {
            dailychestTemplateVO tmpl = dailychestTemplateVODataCenter.GetTemplateVO(i + 1, true);
            taskBoxList[i].SetInfo(tmpl, this);
        }
    }

    public void RefreshGrid(List<DailyTaskData> list)
    {
        // An empty or null list clears the grid and leaves the guide marker as it is.
        if (list == null || list.Count == 0)
        {
            superGrid.ClearObjList(true);
            return;
        }

        superGrid.SetInfoList<DailyTaskData>(list, itemPerfab, false, false);

        // The guide marker is moved to the first row's deliver button and shown.
        GameObject obj = superGrid.itemObjList[0];

        UIDailyTaskItem firstItem = obj.GetComponent<UIDailyTaskItem>();

        guideMountPoint.bindOjbect = firstItem.deliverBtn;

        guideMountPoint.transform.position = guideMountPoint.bindOjbect.transform.position;

        guideMountPoint.gameObject.SetActive(true);
    }

    public void ShowBoxRewardPanel(UIDailyTaskBox box)
    {
        if (box == null || box.tmplData == null)
        {
            return;
        }

        curBox = box;

        dailychestTemplateVO tmpl = box.tmplData;

        List<RewardData> rewardList = new List<RewardData>();

        // Only the chest's four reward slots with a type above 0 are listed.
        if (tmpl.type1 > 0)
        {
            RewardData rewardData = new RewardData();
            rewardData.rewardKind = tmpl.type1;
            rewardData.rewardId = tmpl.id1;
            rewardData.rewardCount = tmpl.num1;
            rewardList.Add(rewardData);
        }
        if (tmpl.type2 > 0)
        {
            RewardData rewardData = new RewardData();
            rewardData.rewardKind = tmpl.type2;
            rewardData.rewardId = tmpl.id2;
            rewardData.rewardCount = tmpl.num2;
            rewardList.Add(rewardData);
        }
        if (tmpl.type3 > 0)
        {
            RewardData rewardData = new RewardData();
            rewardData.rewardKind = tmpl.type3;
            rewardData.rewardId = tmpl.id3;
            rewardData.rewardCount = tmpl.num3;
            rewardList.Add(rewardData);
        }
        if (tmpl.type4 > 0)
        {
            RewardData rewardData = new RewardData();
            rewardData.rewardKind = tmpl.type4;
            rewardData.rewardId = tmpl.id4;
            rewardData.rewardCount = tmpl.num4;
            rewardList.Add(rewardData);
        }

        UIDailyTaskBoxAwardPanel panel = UIPanelManagerLocal.instance.OpenPanel("City/DailyTaskBoxAwardPanel", new object[0]) as UIDailyTaskBoxAwardPanel;
        // The callback reads curBox when it runs, not the box passed in. A later
        // ShowBoxRewardPanel call therefore changes which chest is claimed.
        panel.SetInfo(rewardList, box.status, delegate() {
            TaskCGMessage.CG_TaskDaily_IntegrationReward(curBox.tmplData.id, true);
        });

    }
}
