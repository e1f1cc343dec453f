using UnityEngine;
using Xunit;

// PvP jobs (arena and ladder, competition): the request goes out through its CG message, the
// server's reply comes back through NetService to its handler, fills the data center, and the
// panel opened through the panel manager shows it.
[Collection("Game")]
public class FeaturePvpTests
{
    internal static void LoadRole(long roleKey, int fightPower)
    {
        GC_Loading_Role_Msg msg = new GC_Loading_Role_Msg();
        msg.roleInfoBean.roleKey = roleKey;
        msg.roleInfoBean.name = "S3.Hero";
        msg.roleInfoBean.lv = 40;
        msg.roleInfoBean.fightpower = fightPower;
        RoleDataCenter.RemoveAllDatas();
        RoleDataCenter.SetRoleInfo(DataCenterTests.Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)));
    }

    /// <summary>The panel's prefab, carrying its panel class (the class's name differs from the prefab's).</summary>
    internal static void PanelPrefab<T>(string panelID) where T : Component
    {
        Resources.Load<T>(UIPanelDefine.PathPanelPrefab + panelID);
    }

    /// <summary>Puts the grid under a clipped scroll view, as the panel's prefab holds it.</summary>
    internal static void InScrollView(UISuperGrid grid)
    {
        GameObject view = new GameObject("ScrollView");
        view.transform.SetParent(grid.transform.parent, false);
        view.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 600, 600);
        view.AddComponent<UIScrollView>();
        grid.transform.SetParent(view.transform, false);
    }

    [Fact]
    public void ArenaReplyFillsTheArenaAndThePanelShowsTheRank()
    {
        ServerReplies.Start();
        LoadRole(4242, 8800);
        ArenaDataCenter.RemoveAllDatas();
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ArenaPanel, true);
        InScrollView(((ArenaPanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.ArenaPanel)).playerGrid);

        ArenaPanel.isOpenningPanel = true;
        ArenaDataCenter.RequestArenaList(true);
        short serial = ServerReplies.Sent(NetMessageType.CG_Show_Arena);
        GC_Show_Arena_Msg reply = new GC_Show_Arena_Msg { rank = 95, arenaLv = 2, clubFlag = "" };
        reply.arenaInfoList.Add(new ArenaInfo { roleKey = 77, rank = 94, name = "Bo", clubFlag = "" });
        ServerReplies.Answer(serial, NetMessageType.GC_Show_Arena, reply.Write);

        Assert.Equal(95, ArenaDataCenter.GetMyRank());
        ArenaPanel panel = (ArenaPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ArenaPanel);
        Assert.True(panel.isUIActive);
        Assert.Equal("95", panel.rankLabel.text);
        Assert.Equal("8800", panel.powerLabel.text);
        // The opponent and the player, best rank first.
        Assert.Equal(2, panel.playerGrid.itemObjList.Count);
        Assert.Equal(new long[] { 77, 4242 }, ArenaDataCenter.arenaInfoList.ConvertAll(a => a.roleKey));
    }

    [Fact]
    public void LadderInfoReplyFillsTheLadderAndTheMainPageShowsTierPointsAndRivals()
    {
        ServerReplies.Start();
        LoadRole(4242, 8800);
        LadderDataCenter.RemoveAllDatas();
        ServerReplies.Table<RankRewardTemplateVODataCenter>();
        ServerReplies.Table<VipPrivilegeTemplateVODataCenter>(new VipPrivilegeTemplateVO { ID = 1, ladderResetNub = 5 });
        // Tiers from the highest threshold down, as the dan table is kept.
        ServerReplies.Table<LadderDanTemplateVODataCenter>(
            new LadderDanTemplateVO { ladderID = 1, ladderNameID = "Gold", ladderIntegral = 500 },
            new LadderDanTemplateVO { ladderID = 2, ladderNameID = "Silver", ladderIntegral = 200 },
            new LadderDanTemplateVO { ladderID = 3, ladderNameID = "Bronze", ladderIntegral = 0 });
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.LabberMatchPanel, true);
        PanelPrefab<UILabberMatchPanel>(UIPanelDefine.LabberMatchPanel);
        UILabberMatchPanel panel = (UILabberMatchPanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.LabberMatchPanel);
        panel.tabCtrl.handleObject = panel.gameObject;

        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.LabberMatchPanel);
        short serial = ServerReplies.Sent(NetMessageType.CG_Show_Ladder_Match_Info);
        GC_Show_Ladder_Match_Info_Msg reply = new GC_Show_Ladder_Match_Info_Msg { ranking = 12, integral = 300, surplusChallengeTime = 4 };
        reply.rivalInfo.Add(new LadderMathRivalInfo { roleKey = 77, name = "Bo", fightPower = 9000, serverName = "" });
        ServerReplies.Answer(serial, NetMessageType.GC_Show_Ladder_Match_Info, reply.Write);

        Assert.Equal(2, LadderDataCenter.GetMyDanVO().ladderID);
        UILadderMatchPage page = panel.lmMainPage;
        Assert.Equal("Silver", page.lblDanName1.text);
        Assert.Equal("300/500", page.lblIntegralValue.text);
        Assert.Equal("4", page.lblRemainCount.text);
        Assert.Equal("8800", page.lblFightValue.text);
    }

    // The competition asked for before its data came (as the task and material links ask for it)
    // opens once both the main info and the status are in.
    [Fact]
    public void CompetitionRepliesOpenTheAskedPanelOnTheSignUpStage()
    {
        ServerReplies.Start();
        LoadRole(4242, 8800);
        CompetitionDataCenter.mainMsg = null;
        CompetitionDataCenter.contestStatus = null;
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.CompetitionPanel, true);

        ContestCGMessage.CG_Get_MainContestInfo();
        ContestCGMessage.CG_Get_ContestStatus();
        CompetitionDataCenter.isOpenningPanel = true;
        GC_Get_MainContestInfo_Msg info = new GC_Get_MainContestInfo_Msg { isSignup = 1 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_MainContestInfo), NetMessageType.GC_Get_MainContestInfo, info.Write);
        Assert.Null(UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.CompetitionPanel));
        GC_Get_ContestStatus_Msg status = new GC_Get_ContestStatus_Msg { status = (int)EmCompetitionStatus.CONTEST_STATUS_SIGNUP, stage = 1, round = 1 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_ContestStatus), NetMessageType.GC_Get_ContestStatus, status.Write);

        Assert.True(CompetitionDataCenter.HasSignUp);
        Assert.False(CompetitionDataCenter.isOpenningPanel);
        CompetitionPanel panel = (CompetitionPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.CompetitionPanel);
        Assert.True(panel.isUIActive);
        Assert.True(panel.mainFieldPage.signUpGroup.activeSelf);
        Assert.True(panel.mainFieldPage.lightSignUpBtn.gameObject.activeSelf);
        // Signed up already: the sign-up button is greyed.
        Assert.False(panel.mainFieldPage.lightSignUpBtn.isEnabled);
    }
}
