/*
 * Drives four contest panels through their prefabs against scripted server replies. Each test
 * starts the reply stub, clears dynamic data, and loads a level-20 role and template tables where
 * it needs them. It then opens the panel, answers the request the panel sent by that request's
 * serial, and checks labels, active objects or the body of the next request. Each finally block
 * closes the panel and calls Table with no rows for every table the test filled, so rows do not
 * carry over to other tests in the "Game" collection.
 */
using UnityEngine;
using Xunit;

// Contests (tests/FeatureContestTests.cs): the betting slot machine, the gold list's day ranking,
// the invite code and the grab-mine pages, each through its shipped panel prefab.
[Collection("Game")]
public class FeatureContestTests
{
    // Job: a pull sends the draw; its reply's win runs the reels and the lamps, then the reward
    // dialog shows it and the diamonds are credited.
    [Fact]
    public void AWonBetShowsInTheRewardDialogOnceTheReelsStop()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        FeatureTaskTests.LoadRole(20);
        // The VIP row for level 0 sets mammon to 2, matching the two remaining pulls in the info
        // reply below. The two mammon rows give each pull's useUp cost.
        ServerReplies.Table<VipPrivilegeTemplateVODataCenter>(new VipPrivilegeTemplateVO { ID = 1, vipLv = 0, mammon = 2 });
        ServerReplies.Table<mammonTemplateVODataCenter>(new mammonTemplateVO { ID = 1, useUp = 100 }, new mammonTemplateVO { ID = 2, useUp = 200 });
        SystemCGMessage.CG_Sys_GetTime();
        GC_Get_MammonInfo_Msg info = new GC_Get_MammonInfo_Msg { status = 1, surpluscount = 2, surplustime = 3600000 };
        // The mammon info goes out as the answer to the GET_SYSTEM_TIME serial, so it reaches the
        // client before the panel opens.
        ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), NetMessageType.GC_Get_MammonInfo, info.Write);
        try
        {
            BettingPanel panel = FeatureHeroTests.Open<BettingPanel>("City/BettingPanel");
            // The diamond count is set after opening and before the pull, so the credit check
            // below starts from a known 500.
            RoleDataCenter.roleInfoData.roleResBean.diamond = 500;
            panel.OnPlayBtnClicked();
            GC_Mammon_Betting_Msg won = new GC_Mammon_Betting_Msg { diamond = 260 };
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Mammon_Betting), NetMessageType.GC_Mammon_Betting, won.Write);
            // Right after the win reply the dialog is still hidden, because the reels and lamps
            // have not run yet.
            Assert.False(panel.rewardDialog.activeSelf);
            // One hundred frames of 0.1 seconds give ten seconds of game time for the reels and
            // lamps to finish.
            for (int i = 0; i < 100; i++)
            {
                PlayerLoop.RunFrame(0.1f);
            }
            Assert.True(panel.rewardDialog.activeSelf);
            Assert.Equal("260", panel.labelReward.text);
            // The expected count is 500 + 260 = 660: the won diamonds are added to the balance set
            // before the pull.
            Assert.Equal(660, RoleDataCenter.roleInfoData.roleResBean.diamond);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel("City/BettingPanel", true);
            // Calling Table with no rows empties the table again.
            ServerReplies.Table<VipPrivilegeTemplateVODataCenter>();
            ServerReplies.Table<mammonTemplateVODataCenter>();
        }
    }

    // Job: the gold list's day tab asks for the day ranking; its reply's rows show in ranking rows.
    [Fact]
    public void TheDayTabListsTheDayRankingItAskedFor()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        FeatureTaskTests.LoadRole(20);
        try
        {
            // The panel opens with the CHARGE ranking type. Selecting tab 1 is what sends the
            // day-ranking request answered below.
            GoldListRankingPanel panel = FeatureHeroTests.Open<GoldListRankingPanel>(UIPanelDefine.GoldListRankingPanel, (int)GoldRankingType.CHARGE);
            panel.OnTabSelected(1);
            GC_Show_Caton_Data_Msg day = new GC_Show_Caton_Data_Msg { type = 1, value = 300, myRank = 1, lastTime = 3600000L };
            day.list.Add(new CatonRankInfo { uid = 4242, name = "S3.Hero", level = 20, value = 300 });
            day.list.Add(new CatonRankInfo { uid = 9005, name = "Delta", level = 22, value = 120 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Caton_Data), NetMessageType.GC_Show_Caton_Data, day.Write);
            // The names must appear in the same order as the rows in the reply: "S3.Hero" first,
            // then "Delta".
            Assert.Equal(new[] { "S3.Hero", "Delta" }, panel.goldListRankingDayPanel.rankingGrid.itemObjList.ConvertAll(o => o.GetComponent<GoldListRankingItemCtrl>().nameLabel.text).ToArray());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.GoldListRankingPanel, true);
        }
    }

    // Job: the invite panel's enter-code tab sends the typed code; an empty one sends nothing.
    [Fact]
    public void TheEnterCodeTabSendsTheTypedCode()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        try
        {
            InviteMainUIPanel panel = FeatureHeroTests.Open<InviteMainUIPanel>(UIPanelDefine.InviteActivePanel);
            // The third tab cell (index 2) brings up the enter-code page.
            UICamera.Click(panel.tabCtrl.cellList[2].gameObject);
            FengBao.View.InviteEnterCodeUIPage page = panel.enterCodePage;
            page.OnSubmitCodeBtnClicked();
            // The test expects Sent to throw when no CG_Invitation request has gone out. This
            // shows that an empty input sends nothing.
            Assert.Throws<System.InvalidOperationException>(() => ServerReplies.Sent(NetMessageType.CG_Invitation));
            page.inputInviteCode.value = "XYZ789";
            page.OnSubmitCodeBtnClicked();
            CG_Invitation_Msg sent = new CG_Invitation_Msg();
            // The raw request body is read back into a message so the code field can be compared.
            sent.Read(ServerReplies.Body(NetMessageType.CG_Invitation));
            Assert.Equal("XYZ789", sent.invitationnum);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.InviteActivePanel, true);
        }
    }

    // Job: a grab-mine page's reply shows its mines in the page's slots, the panel staying up with
    // no club bonus; a tap on a page button asks for that page.
    [Fact]
    public void AMinePageShowsItsMinesAndAPageButtonAsksForItsPage()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        FeatureTaskTests.LoadRole(20);
        // Two rows sit on tab 1 of area 1 and one sits on tab 2. This gives page 1 two slots and
        // makes a page 2 exist.
        ServerReplies.Table<mineTemplateVODataCenter>(
            new mineTemplateVO { ID = 101, areaid = 1, tab = 1, position = 1, name = "Copper", grade = 1 },
            new mineTemplateVO { ID = 102, areaid = 1, tab = 1, position = 2, name = "Silver", grade = 2 },
            new mineTemplateVO { ID = 103, areaid = 1, tab = 2, position = 1, name = "Gold", grade = 4 });
        ServerReplies.Table<produceTemplateVODataCenter>(new produceTemplateVO { ID = 1 });
        ServerReplies.Table<mineClubAddTemplateVODataCenter>(new mineClubAddTemplateVO { ID = 1, num = 2, add = 500 });
        try
        {
            GrabMinePanle panel = FeatureHeroTests.Open<GrabMinePanle>(UIPanelDefine.GrabMinePanle);
            GC_Tab_Data_Msg page = new GC_Tab_Data_Msg { tab = 1, areaId = 1, clubName = "Alpha", clubFlag = "3", clubMemberNum = 3 };
            page.mineList.Add(new MineData { uid = 9001, name = "Alpha", clubFlag = "", mineId = 101, level = 30, time = 1800, outPut = 120 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Tab_Data), NetMessageType.GC_Tab_Data, page.Write);
            Assert.True(panel.gameObject.activeSelf);
            // Two slots are active, matching the two tab-1 template rows, even though the reply
            // carries only one mine.
            Assert.Equal(2, panel.currmineData.mineInfoList.FindAll(m => m.gameObject.activeSelf).Count);
            // Slot 0 shows the outPut of 120 from mine 101, which is the template at position 1.
            Assert.Equal("120", panel.currmineData.mineInfoList[0].outputLabel.text);

            // The search includes inactive children and picks the page button whose label reads
            // "2".
            SinglePageInfo two = System.Array.Find(panel.minepageContainer.grid.GetComponentsInChildren<SinglePageInfo>(true), p => p.numLabel.text == "2");
            UICamera.Click(two.ClickPage.gameObject);
            // The first int in the request body is the page number asked for.
            Assert.Equal(2, ServerReplies.Body(NetMessageType.CG_Tab_Data).readInt());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.GrabMinePanle, true);
            ServerReplies.Table<mineTemplateVODataCenter>();
            ServerReplies.Table<produceTemplateVODataCenter>();
            ServerReplies.Table<mineClubAddTemplateVODataCenter>();
        }
    }

    // Job: on a mine area of two pages, the page strip's next-page turn asks for page 2.
    [Fact]
    public void TheNextPageTurnOfATwoPageMineAreaAsksForPageTwo()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        FeatureTaskTests.LoadRole(20);
        ServerReplies.Table<mineTemplateVODataCenter>(new mineTemplateVO { ID = 101, areaid = 1, tab = 1, position = 1 },
            new mineTemplateVO { ID = 103, areaid = 1, tab = 2, position = 1 });
        ServerReplies.Table<produceTemplateVODataCenter>(new produceTemplateVO { ID = 1 });
        // The club bonus table is left empty here, because this test only checks paging.
        ServerReplies.Table<mineClubAddTemplateVODataCenter>();
        try
        {
            GrabMinePanle panel = FeatureHeroTests.Open<GrabMinePanle>(UIPanelDefine.GrabMinePanle);
            // A reply with no mines, naming only tab 1 of area 1, is enough to set the current
            // page before turning.
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Tab_Data), NetMessageType.GC_Tab_Data, new GC_Tab_Data_Msg { tab = 1, areaId = 1, clubName = "", clubFlag = "" }.Write);
            // Turning forward from page 1 should request page 2, the last page the templates
            // allow.
            panel.minepageContainer.MoveToNextPage();
            Assert.Equal(2, ServerReplies.Body(NetMessageType.CG_Tab_Data).readInt());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.GrabMinePanle, true);
            ServerReplies.Table<mineTemplateVODataCenter>();
            ServerReplies.Table<produceTemplateVODataCenter>();
        }
    }
}
