/*
 * Renders one row of the daily-task list from a DailyTaskData. It shows the description, the
 * "count / times" progress and the points, picks one of three buttons with the same rules as
 * GetTaskStatus, and builds a reward list. When the destination function is locked it shows a
 * prompt instead. The row's buttons either travel to where the task is done or send the claim
 * request and record the task in DailyTaskDatacenter.curRewardTask.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIDailyTaskItem : UISuperGridItemCtrl
{
	public DailyTaskData taskData;

	public UIImageCtrl icon;

	public UILabel descLabel;
    public UILabel progressLabel;

	public AwardGridCtrl awardsCtrl;
	public AwardCtrl award1;
	public AwardCtrl award2;

    public UILabel integralLabel;
    public UIImageCtrl integralImage;

	public GameObject goBtn;
	public GameObject deliverBtn;
	public GameObject gainedBtn;

	public UILabel funcGOPrompt;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        taskData = (DailyTaskData)data.mDataBase;
        // Rows without data or without a template are left as they were.
        if (taskData == null || taskData.tmpl == null)
        {
            return;
        }
        descLabel.text = StormLocalization.Get(taskData.tmpl.descId);
        progressLabel.text = string.Format("{0} / {1}", taskData.taskDailyData.count, taskData.tmpl.times);

        // An unclaimed task shows the go button until count reaches times and the deliver button
        // after that. A claimed task shows only the gained button.
        if (taskData.taskDailyData.isgain == 0)
        {
            gainedBtn.SetActive(false);

            if (taskData.taskDailyData.count < taskData.tmpl.times)
            {
                goBtn.SetActive(true);

                deliverBtn.SetActive(false);
            }
            else
            {
                goBtn.SetActive(false);

                deliverBtn.SetActive(true);
            }
        }
        else
        {
            gainedBtn.SetActive(true);

            goBtn.SetActive(false);

            deliverBtn.SetActive(false);
        }

        integralLabel.text = taskData.tmpl.points.ToString();
        integralImage.SetImage(9002029);

        List<RewardData> rewardsList = new List<RewardData>();

        // A reward slot whose type is 0 is treated as empty.
        if (taskData.tmpl.rewardType1 != 0)
        {
            RewardData rewardData1 = new RewardData();
            rewardData1.rewardKind = taskData.tmpl.rewardType1;
            rewardData1.rewardId = taskData.tmpl.rewardID1;
            rewardData1.rewardCount = taskData.tmpl.rewardNum1;
            rewardsList.Add(rewardData1);
        }
        if (taskData.tmpl.rewardType2 != 0)
        {
            RewardData rewardData2 = new RewardData();
            rewardData2.rewardKind = taskData.tmpl.rewardType2;
            rewardData2.rewardId = taskData.tmpl.rewardID2;
            rewardData2.rewardCount = taskData.tmpl.rewardNum2;
            rewardsList.Add(rewardData2);
        }

        // Extra rewards come from the level table, matched to the role's exact current level. If
        // that level has no entry, no extra rewards are added.
        if (DailyTaskDatacenter.dicDailyRewardTemp != null && DailyTaskDatacenter.dicDailyRewardTemp.ContainsKey(taskData.taskDailyData.taskId))
        {
            if (DailyTaskDatacenter.dicDailyRewardTemp[taskData.taskDailyData.taskId].ContainsKey(RoleDataCenter.roleInfoData.roleInfoBean.lv))
            {
                string[] matTempInfo = DailyTaskDatacenter.dicDailyRewardTemp[taskData.taskDailyData.taskId][RoleDataCenter.roleInfoData.roleInfoBean.lv].rewardGroup.Split(new char[] { '|' });
                if (matTempInfo != null)
                {
                    if (matTempInfo.Length > 0)
                    {
                        for (int i = 0; i < matTempInfo.Length; i++)
                        {
                            // Each '|' piece is read as kind,id,count. For example,
                            // "1,2001,5|2,3002,10" gives two rewards. Pieces with fewer than three
                            // numbers are skipped, and any numbers after the third are ignored.
                            List<int> oneMatInfo = MUtils.SplitToIntList(matTempInfo[i], ',');
                            if (oneMatInfo != null)
                            {
                                if (oneMatInfo.Count >= 3)
                                {
                                    RewardData rewardData3 = new RewardData();
                                    rewardData3.rewardKind = oneMatInfo[0];
                                    rewardData3.rewardId = oneMatInfo[1];
                                    rewardData3.rewardCount = oneMatInfo[2];
                                    rewardsList.Add(rewardData3);
                                }
                            }

                        }

                    }
                }
            }
        }

        awardsCtrl.ShowAwards(rewardsList, false, false, 0f);

        if (RoleDataCenter.IsFunctionOpened(taskData.tmpl.travelID))
        {
            funcGOPrompt.gameObject.SetActive(false);
        }
        else
        {
            funcGOPrompt.gameObject.SetActive(true);
            NewFunctionTemplateVO npcTemp = NewFunctionTemplateVODataCenter.GetTemplateVO(taskData.tmpl.travelID, true);
            funcGOPrompt.text = StormLocalization.Get(npcTemp.clickTips);
        }
    }

	public void OnGotoClick()
	{
        // Nothing happens unless the function is open.
        if (RoleDataCenter.IsFunctionOpenedAndShowTips(taskData.tmpl.travelID, false))
        {
            if (taskData.tmpl.changesence == 0)
            {
                // When changesence is 0, travel holds "panelName[,arg]". For example, "X,3" opens
                // X with { 3 }, while "X" alone, or an arg that parses to -1, opens X with no
                // arguments.
                string[] panelStr = taskData.tmpl.travel.Split(',');
                string panelName = panelStr[0];
                //UIFbLevelPanel 的第一个参数 是 waveid
                int funintCmd = -1;
                if (panelStr.Length > 1)
                {
                    funintCmd = MUtils.PraseInt(panelStr[1], -1);
                }
                if ("City/UIFbLevelPanel" == panelName)
                {
                    if(funintCmd == -1)
                        UIPanelManagerLocal.instance.OpenPanel(panelName, new object[0]);
                    else
                    {
                        BattleNormalSetVO btSet = StaticDataCenter.GetBattleNormalTemplate(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
                        if (btSet != null)
                        {
                            UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel", new object[] { btSet.waveID, btSet.waveID });
                        }
                    }
                }
                else
                {
                    if (funintCmd == -1)
                        UIPanelManagerLocal.instance.OpenPanel(panelName, new object[0]);
                    else
                        UIPanelManagerLocal.instance.OpenPanel(panelName, new object[] { funintCmd });
                }
            }
            else if (taskData.tmpl.travel == "City/ArenaPanel")
            {
                Main.StartArenaScene();
            }
            else if (taskData.tmpl.travel == "City/OrnamentPickPanel")
            {
                Main.StartOrnamentScene(false, false);
            }
            else if (taskData.tmpl.travel == "City/InfiniteTowerPanel")
            {
                Main.StartTowerScene();
            }
        }
    }

    public void OnRewardClick()
	{
		// The claim request is sent before the task is recorded as curRewardTask.
		TaskCGMessage.CG_TaskDaily_Reward(taskData.tmpl.id, true);
		DailyTaskDatacenter.curRewardTask = taskData;
	}
}
