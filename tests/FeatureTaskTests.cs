/*
 * Drives the daily-task and sign-in features against a stubbed server. Each test resets the server
 * stub and the feature's data, installs template tables, then opens a panel or sends a request.
 * The request is looked up by type to get its serial, and the test answers that serial with a
 * reply written by the message's own Write. The asserts then check both the data center and the
 * panel's widgets. The tests share static state with the rest of the "Game" collection, so each
 * clears it first and closes its panels at the end; the shop tests reuse LoadRole to set the
 * role's level.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Tasks and sign-in (tests/FeatureTaskTests.cs): the daily task panel asks for its list, the
// server's reply fills the daily task data and the panel's list shows it.
[Collection("Game")]
public class FeatureTaskTests
{
    /// <summary>The role 4242 "S3.Hero", loaded through the role reply's own read.</summary>
    internal static void LoadRole(int lv, int fightPower = 0, int clubId = 0)
    {
        // The role key and name are fixed; only the level, fight power and club vary per caller.
        GC_Loading_Role_Msg msg = new GC_Loading_Role_Msg();
        msg.roleInfoBean.roleKey = 4242;
        msg.roleInfoBean.name = "S3.Hero";
        msg.roleInfoBean.lv = lv;
        msg.roleInfoBean.fightpower = fightPower;
        msg.roleInfoBean.clubId = clubId;
        // Clears the role data so each load starts from no role, whatever an earlier test left.
        RoleDataCenter.RemoveAllDatas();
        RoleDataCenter.SetRoleInfo(DataCenterTests.Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)));
    }

    [Fact]
    public void DailyTaskListReplyFillsTheDailyTaskPanel()
    {
        ServerReplies.Start();
        DailyTaskDatacenter.RemoveAllData();
        LoadRole(20);
        // The opening levels 10 and 30, against the role's level 20, decide which tasks the list
        // shows.
        ServerReplies.Table<dailytaskTemplateVODataCenter>(
            new dailytaskTemplateVO { id = 1, descId = "Daily_Arena", times = 3, points = 10, openlv = 10 },
            new dailytaskTemplateVO { id = 2, descId = "Daily_Tower", times = 1, points = 20, openlv = 30 });
        ServerReplies.Table<dailyrewardTemplateVODataCenter>();
        // The chest thresholds are 30, 60, 90 and 120; the last one, 120, is the denominator of
        // the "60/120" points label.
        ServerReplies.Table<dailychestTemplateVODataCenter>(
            new dailychestTemplateVO { id = 1, code = 30 }, new dailychestTemplateVO { id = 2, code = 60 },
            new dailychestTemplateVO { id = 3, code = 90 }, new dailychestTemplateVO { id = 4, code = 120 });
        ServerReplies.Table<NewFunctionTemplateVODataCenter>(new NewFunctionTemplateVO { ID = 0, clickTips = "Tip" });

        UIDailyTaskPanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.UIDailyTaskPanel) as UIDailyTaskPanel;
        // Sent throws InvalidOperationException when no message of that type went out, so this
        // line also checks that opening the panel sent its request.
        short serial = ServerReplies.Sent((ushort)P_CG_MessageID.CLIENT_OPEN_PANLE);

        // boxids is comma-separated: "1," with its trailing comma yields the list {1} asserted
        // below.
        GC_DailyTask_List_Msg reply = new GC_DailyTask_List_Msg { integral = 60, boxids = "1," };
        reply.taskDailys_DatasList.Add(new TaskDailyData { taskId = 1, count = 2 });
        ServerReplies.Answer(serial, (short)P_GC_MessageID.GC_DAILYTASK_LIST, reply.Write);

        Assert.Equal(60, DailyTaskDatacenter.integral);
        Assert.Equal(new List<int> { 1 }, DailyTaskDatacenter.boxList);
        Assert.Equal("60/120", panel.integralLabel.text);
        // Box 1 is opened already, box 2's 60 points are reached, box 3's are not.
        Assert.Equal(new[] { BoxStaus.Opened, BoxStaus.CanOpen, BoxStaus.close },
            panel.taskBoxList.GetRange(0, 3).ConvertAll(b => b.status).ToArray());
        // Task 2 opens at level 30: the level-20 role sees task 1 alone, with its progress.
        Assert.Single(panel.superGrid.itemObjList);
        UIDailyTaskItem item = panel.superGrid.itemObjList[0].GetComponent<UIDailyTaskItem>();
        // Progress reads the reply's count of 2 against the template's times of 3.
        Assert.Equal("2 / 3", item.progressLabel.text);
        Assert.True(item.goBtn.activeSelf);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIDailyTaskPanel);
    }

    // Job: a tap on a daily task box shows the box's rewards, with the claim button for a box
    // whose points are reached.
    [Fact]
    public void ATapOnADailyTaskBoxShowsItsRewards()
    {
        ServerReplies.Start();
        DailyTaskDatacenter.RemoveAllData();
        LoadRole(20);
        ServerReplies.Table<dailytaskTemplateVODataCenter>();
        ServerReplies.Table<dailyrewardTemplateVODataCenter>();
        // Only box 1 carries a reward, 800 silver, so the award grid has exactly one entry.
        ServerReplies.Table<dailychestTemplateVODataCenter>(
            new dailychestTemplateVO { id = 1, code = 30, type1 = (int)EItemType.Silver, id1 = 1, num1 = 800 }, new dailychestTemplateVO { id = 2, code = 60 },
            new dailychestTemplateVO { id = 3, code = 90 }, new dailychestTemplateVO { id = 4, code = 120 });
        UIDailyTaskPanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.UIDailyTaskPanel) as UIDailyTaskPanel;
        // 40 points pass box 1's threshold of 30 and no box is opened yet, so the claim button is
        // shown.
        GC_DailyTask_List_Msg reply = new GC_DailyTask_List_Msg { integral = 40, boxids = "" };
        ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.CLIENT_OPEN_PANLE), (short)P_GC_MessageID.GC_DAILYTASK_LIST, reply.Write);
        // The finally block closes both panels even when an assert fails, keeping later tests in
        // the collection clean.
        try
        {
            panel.taskBoxList[0].OnBoxClick();

            UIDailyTaskBoxAwardPanel award = (UIDailyTaskBoxAwardPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.DailyTaskBoxAwardPanel);
            Assert.Equal("800", Assert.Single(award.awardGrid.listAwardCtrl).IconCtrl.lblNumber.text);
            Assert.True(award.btnGetAward.gameObject.activeSelf);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.DailyTaskBoxAwardPanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIDailyTaskPanel);
        }
    }

    // The city asks for the sign-in state on entering; the reply is what the sign-in panel's 7-day
    // page shows: signed days, today's sign button, tomorrow's mark.
    [Fact]
    public void SignInReplyIsWhatTheSevenDayPageShows()
    {
        ServerReplies.Start();
        SignInLogic.RemoveAllDatas();
        ServerReplies.Table<Days7CheckinsTemplateVODataCenter>();
        // Sends the sign-in request directly, as entering the city would, without opening any
        // panel.
        SignInCGMessage.CG_Show_SignIn();
        GC_Show_SignIn_Msg reply = new GC_Show_SignIn_Msg();
        // Progress 3 in the to-sign state means today is not signed, which the next assert checks.
        reply.signInList.Add(new SignInInfo { type = SignInLogic.SEVEN_DAY_SIGN_IN_TYPE, progress = 3, status = SignInLogic.TO_SIGN_IN_STATE });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_SignIn), NetMessageType.GC_Show_SignIn, reply.Write);
        Assert.False(SignInLogic.IsTodaySignIned());

        // The panel is opened after the reply, so it is built from the sign-in state already
        // stored.
        SignInPanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.SignInPanel) as SignInPanel;
        Assert.True(panel.sevenDaysPage.activeSelf);
        // Index 1 is a signed day, index 2 has today's sign button, and index 3 shows only the
        // tomorrow mark.
        Assert.True(panel.days7ItemArray[1].signedMark.activeSelf);
        Assert.True(panel.days7ItemArray[2].signInBtn.activeSelf);
        Assert.False(panel.days7ItemArray[3].signInBtn.activeSelf);
        Assert.True(panel.days7ItemArray[3].tomorrowMark.gameObject.activeSelf);
        Assert.False(panel.secondDayReward.activeSelf);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.SignInPanel);
    }
}
