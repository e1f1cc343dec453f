using UnityEngine;
using Xunit;

// Tower and war-highest: the climb and war-highest replies reach their data centers through
// NetService and their panels show them (tests/FeatureTowerTests.cs).
[Collection("Game")]
public class FeatureTowerTests
{
    // Job: with the tower panel open, the climb reply to the game's climb request fills
    // InfiniteTowerDataCenter and the panel shows the level, stars, resets and best.
    [Fact]
    public void ClimbReplyFillsTheTowerDataCenterAndThePanel()
    {
        ServerReplies.Start();
        InfiniteTowerDataCenter.isGoingToFight = false;
        InfiniteTowerPanel panel = (InfiniteTowerPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.InfiniteTowerPanel);
        InfiniteTowerDataCenter.RequirestSeverData();
        short serial = ServerReplies.Sent(NetMessageType.CG_Get_ClimbInfo);

        GC_Climb_Info_Msg reply = new GC_Climb_Info_Msg { pass = 3, resetcount = 2, historymaxpass = 17 };
        reply.passStarList.Add(new PassStar { starcount = 3 });
        reply.passStarList.Add(new PassStar { starcount = 2 });
        ServerReplies.Answer(serial, NetMessageType.GC_Climb_Info, reply.Write);

        Assert.Equal(17, InfiniteTowerDataCenter.climbInfo.historymaxpass);
        Assert.Equal("3", panel.labelLevel.text);
        Assert.Equal("5", panel.labelStars.text);
        Assert.Equal("2", panel.labelResetCount.text);
        Assert.Equal("17", panel.labelHistoryMax.text);
    }

    // Job: the war-highest entry request's reply fills WarhighestDataCenter and the war-highest
    // panel (its prefab carries WarhighestPveUIpanel) shows the player's total score and rank.
    [Fact]
    public void WarHighestEnterReplyFillsItsDataCenterAndThePanel()
    {
        ServerReplies.Start();
        WarhighestDataCenter.RemoveAllDatas();
        WarhighestPveUIpanel panel = (WarhighestPveUIpanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.WarHighestPVEPanel);
        WarhighestCGMessage.CG_WarHighest_Enter(true);
        short serial = ServerReplies.Sent(NetMessageType.CG_WarHighest_Enter);

        GC_WarHighest_Enter_Msg reply = new GC_WarHighest_Enter_Msg { rank = 4, totleScore = 1250 };
        ServerReplies.Answer(serial, NetMessageType.GC_WarHighest_Enter, reply.Write);

        Assert.Equal(1250, WarhighestDataCenter.totalScore);
        Assert.Equal("1250", panel.totalScore.text);
        Assert.Equal("4", panel.roleInfoCtrl.rankNumLable.text);
    }

    // Job: the war-highest panel's ranking button opens the ranking, which asks for it; the reply's
    // rows fill the personal tab and the player's own rank shows on the other tab.
    [Fact]
    public void TheWarHighestRankingListsTheRankReplyAndThePlayersRank()
    {
        ServerReplies.Start();
        WarhighestDataCenter.RemoveAllDatas();
        WarhighestPveUIpanel pve = (WarhighestPveUIpanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.WarHighestPVEPanel);
        try
        {
            pve.OnBtnViewRankPanelClicked();
            WarHighestRankingPanel panel = (WarHighestRankingPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.WarHighestRankingPanel);
            GC_WarHighest_Rank_Msg reply = new GC_WarHighest_Rank_Msg { rank = 4 };
            reply.warhighestRank.Add(new WarhighestRankBean { rank = 1, name = "Bo", score = 2400 });
            reply.warhighestRank.Add(new WarhighestRankBean { rank = 2, name = "Cy", score = 1900 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_WarHighest_Rank), NetMessageType.GC_WarHighest_Rank, reply.Write);

            WarhighestRankItemCtrl first = panel.rankGrid.itemObjList[0].GetComponent<WarhighestRankItemCtrl>();
            Assert.Equal(new[] { "1", "Bo", "2400" }, new[] { first.rankLabel.text, first.nameLabel.text, first.scoreLabel.text });
            Assert.Equal(2, panel.rankGrid.itemInfoCount);
            Assert.True(panel.rankPage.activeSelf);
            UICamera.Click(panel.tabCtrl.cellList[(int)EWarHighestRankingType.Reward].gameObject);
            Assert.True(panel.myRankPage.activeSelf);
            Assert.Equal("4", panel.myRankLabel.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.WarHighestRankingPanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.WarHighestPVEPanel);
        }
    }
}
