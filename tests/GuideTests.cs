using Xunit;

// Jobs: the role's line-up, battle-end and horn replies reach the screens that read them.
[Collection("Game")]
public class GuideTests
{
    private static HeroData Hero(long key)
    {
        return new HeroData { heroServerData = new HeroAttributeBean { key = key } };
    }

    // The PVP line-up reply, through the role handler, is what the arena's strong-hero check reads.
    [Fact]
    public void PvpLineUpFromItsReplyMarksOnlyItsHeroes()
    {
        RoleDataCenter.RemoveAllDatas();
        GC_Role_PvpHero_Msg msg = new GC_Role_PvpHero_Msg();
        msg.roleHeroList.Add(new RoleHeroBean { heroKey = 7001 });
        RoleGCHandler.GC_Role_PvpHero(DataCenterTests.Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        Assert.True(ArenaDataCenter.IsOnPvPFormation(Hero(7001)));
        Assert.False(ArenaDataCenter.IsOnPvPFormation(Hero(7002)));
        RoleDataCenter.RemoveAllDatas();
    }

    // A sweep's end reply hands the result screens one reward group per run, each with its rewards.
    [Fact]
    public void BattleEndRewardsComeThroughInTheirGroups()
    {
        GC_War_End_Msg msg = new GC_War_End_Msg { win = 1, waveId = 1002, isFast = 1 };
        for (int run = 1; run <= 2; run++)
        {
            RewardsInfo group = new RewardsInfo();
            group.rewardDataList.Add(new RewardData { rewardKind = 2, rewardId = 0, rewardCount = 100 * run });
            msg.RewardsList.Add(group);
        }

        GC_War_End_Msg got = DataCenterTests.Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r));

        Assert.Equal(2, got.RewardsList.Count);
        Assert.Equal(200, got.RewardsList[1].rewardDataList[0].rewardCount);
        Assert.Equal(1, got.isFast);
    }

    // A single horn message keeps its localisation key and its text arguments for UIHornCtrl.
    [Fact]
    public void HornMessageKeepsItsTextKeyAndArguments()
    {
        GC_Get_Broadcast_Msg msg = new GC_Get_Broadcast_Msg();
        msg.broadcastList.type = 1;
        msg.broadcastList.triggerid = "Horn_Player";
        msg.broadcastList.paramList.Add(new BroadcastParam { param = "Guan<3>" });
        msg.broadcastList.priority = 5;

        GC_Get_Broadcast_Msg got = DataCenterTests.Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r));

        Assert.Equal("Horn_Player", got.broadcastList.triggerid);
        Assert.Equal("Guan<3>", got.broadcastList.paramList[0].param);
        Assert.Equal(5, got.broadcastList.priority);
    }

    // A system horn whose invalid time equals its create time has no lifetime: its first play
    // removes it from the pool instead of queuing it again on every tick.
    [Fact]
    public void SystemHornWithNoLifetimeLeavesThePool()
    {
        GC_Get_Broadcast_Msg msg = new GC_Get_Broadcast_Msg();
        msg.broadcastList.type = 2;
        msg.broadcastList.triggerid = "Horn_System";
        msg.broadcastList.intervaltime = 1000;
        msg.broadcastList.createtime = msg.broadcastList.invalidtime = 5000;
        try
        {
            BroadcastGCHandler.GC_Get_Broadcast(DataCenterTests.Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)));
            UnityEngine.PlayerLoop.RunFrame();
            Assert.Empty(UISystemHornPanel.systemNoticePoolLst);
        }
        finally
        {
            UISystemHornPanel.systemNoticePoolLst.ForEach(b => UnityEngine.Object.Destroy(b.gameObject));
            UISystemHornPanel.systemNoticePoolLst.Clear();
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.UISystemHornPanel);
        }
    }
}
