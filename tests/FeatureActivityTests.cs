using UnityEngine;
using Xunit;

// Operation activities (tests/FeatureActivityTests.cs): the activity list the server pushes and the
// resident activities the activity button asks for fill the activity data; the resident reply
// opens the activity panel, whose list shows both, and its daily gift state is kept.
[Collection("Game")]
public class FeatureActivityTests
{
    [Fact]
    public void ResidentActivityReplyOpensTheActivityPanelWithTheActivityList()
    {
        ServerReplies.Start();
        OperationActivityDataCenter.RemoveAllData();
        OperationActivityDataCenter.hasGetDailyGift = false;
        DynamicDataCenter.RemoveAllData();
        ServerReplies.Table<FunctionTemplateVODataCenter>(
            new FunctionTemplateVO { FunctionID = 601, TypeID = 900, statusID = 1, ActivityName = "Act_Resident" });

        // The server pushes the activity list with the answer to a request in flight.
        SystemCGMessage.CG_Sys_GetTime();
        GC_Show_Activity_Msg pushed = new GC_Show_Activity_Msg();
        pushed.activityList.Add(new ActivityList { activityId = 7, activityType = 300, activityName = "Act_Pushed", operType = 1, activityKind = 1 });
        ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), NetMessageType.GC_Show_Activity, pushed.Write);

        // The activity button asks for the resident activities; their reply opens the panel.
        OperationActivityDataCenter.RequestOperationActivityStaticData();
        GC_Resident_Info_Msg resident = new GC_Resident_Info_Msg();
        resident.functionIdList.Add(601);
        resident.functionIdList.Add(602);
        resident.endTime.Add(1800000000000L);
        resident.endTime.Add(1800000000000L);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Resident_Info), NetMessageType.GC_Resident_Info, resident.Write);

        UIOperationActivityPanel panel = UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.OperationActivityPanel) as UIOperationActivityPanel;
        Assert.True(panel.isUIActive);
        // Function 602 has no table row and is left out.
        Assert.Equal(2, OperationActivityDataCenter.GetOperationActivityListShowInPanel().Count);
        Assert.Equal(new[] { "Act_Pushed_01", "Act_Resident_01" },
            panel.activityItemGrid.itemObjList.ConvertAll(o => o.GetComponent<UIOperationItem>().title.text).ToArray());

        GC_Show_Activity_Box_Msg box = new GC_Show_Activity_Box_Msg { box_state = 1 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Activity_Box), NetMessageType.GC_Show_Activity_Box, box.Write);
        Assert.True(OperationActivityDataCenter.hasGetDailyGift);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationActivityPanel);
    }

    // The server's push of one activity of this type, with the answer to a request in flight.
    static void Pushed(int id, ActivityType type)
    {
        SystemCGMessage.CG_Sys_GetTime();
        GC_Show_Activity_Msg pushed = new GC_Show_Activity_Msg();
        pushed.activityList.Add(new ActivityList { activityId = id, type = (int)type, activityType = (int)type, activityName = "Act", operType = 1, activityKind = 1 });
        ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), NetMessageType.GC_Show_Activity, pushed.Write);
    }

    static ActivityItemBean Bean(int id, string progress, int diamonds, int silver)
    {
        ActivityItemBean bean = new ActivityItemBean { activityItemId = id, progress = progress };
        bean.itemRewardList.Add(new RewardData { rewardKind = (int)EItemType.Diamond, rewardCount = diamonds });
        bean.itemRewardList.Add(new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = silver });
        return bean;
    }

    // Job: the survey panel asks for its activity's detail and shows the rewards in its icons.
    [Fact]
    public void TheSurveyShowsTheRewardsOfItsActivity()
    {
        ServerReplies.Start();
        OperationActivityDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        try
        {
            Pushed(41, ActivityType.SURVEY);
            SurveyPanel panel = FeatureHeroTests.Open<SurveyPanel>(UIPanelDefine.SurveyPanel);
            GC_Show_ActivityDetail_Msg detail = new GC_Show_ActivityDetail_Msg { activityId = 41, endTime = 1800000000000L };
            detail.activityItemBeanList.Add(Bean(4101, "", 20, 2000));
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ActivityDetail), NetMessageType.GC_Show_ActivityDetail, detail.Write);
            Assert.Equal(new[] { "20", "2000" }, System.Array.ConvertAll(System.Array.FindAll(panel.rewardsIcon, i => i.gameObject.activeSelf), i => i.lblNumber.text));
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.SurveyPanel, true);
            OperationActivityDataCenter.RemoveAllData();
        }
    }

    // Job: the power ranking lists the ranking it asked for; a row whose rank has a reward range
    // in the activity's detail shows those rewards.
    [Fact]
    public void ThePowerRankingRowsShowTheRewardsOfTheirRank()
    {
        ServerReplies.Start();
        OperationActivityDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        try
        {
            Pushed(51, ActivityType.RANK_POWER);
            PowerRankPanel panel = FeatureHeroTests.Open<PowerRankPanel>(UIPanelDefine.PowerRankPanel);
            GC_Show_Rank_Msg rank = new GC_Show_Rank_Msg { rankType = (int)ERankingType.PowerRanking };
            rank.rankInfoList.Add(new RankInfo { rank = 1, name = "Top", fightPower = 9000 });
            rank.rankInfoList.Add(new RankInfo { rank = 2, name = "Next", fightPower = 8000 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Rank), NetMessageType.GC_Show_Rank, rank.Write);
            GC_Show_ActivityDetail_Msg detail = new GC_Show_ActivityDetail_Msg { activityId = 51, endTime = 1800000000000L };
            detail.activityItemBeanList.Add(Bean(5101, "1#1", 100, 1000));
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ActivityDetail), NetMessageType.GC_Show_ActivityDetail, detail.Write);
            PowerRankItemDetail first = panel.rankGrid.itemObjList[0].GetComponent<PowerRankItemDetail>();
            Assert.Equal(new[] { "100", "1000" }, first.rewardsIcon.ConvertAll(i => i.lblNumber.text).ToArray());
            Assert.Empty(panel.rankGrid.itemObjList[1].GetComponent<PowerRankItemDetail>().rewardsIcon);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.PowerRankPanel, true);
            OperationActivityDataCenter.RemoveAllData();
        }
    }
}
