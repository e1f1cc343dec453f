using UnityEngine;
using Xunit;

// Daily instances and the elite copy: their replies reach their data centers through NetService
// and their panels show them (tests/FeatureDailyTests.cs).
[Collection("Game")]
public class FeatureDailyTests
{
    static UIDailyInstanceType Cell(UIDailyInstancePanel panel, int type)
    {
        foreach (GameObject item in panel.instanceItemGrid.itemObjList)
        {
            UIDailyInstanceType cell = item.GetComponent<UIDailyInstanceType>();
            if (cell.instanceType.type == type)
            {
                return cell;
            }
        }
        return null;
    }

    // Job: the daily instance panel (its prefab carries UIDailyInstancePanel) asks which kinds are
    // open today; the reply fills DailyInstanceDataCenter and the panel lists the kinds, the open
    // one enterable, and each cell asks for its attempts and shows what the reply leaves.
    [Fact]
    public void OpenKindsAndAttemptsRepliesFillTheDataCenterAndTheDailyInstancePanel()
    {
        ServerReplies.Start();
        DailyInstanceDataCenter.openStatus = null;
        GC_Loading_Role_Msg role = new GC_Loading_Role_Msg();
        role.roleInfoBean.lv = 30;
        RoleDataCenter.SetRoleInfo(role);
        ServerReplies.Table<DailyInstanceTemplateVODataCenter>(
            new DailyInstanceTemplateVO { ID = 1, instanceType = 2, instanceNameID1 = "Daily_Gold", openLv = 10 },
            new DailyInstanceTemplateVO { ID = 2, instanceType = 3, instanceNameID1 = "Daily_Exp", openLv = 10 });
        ServerReplies.Table<VipPrivilegeTemplateVODataCenter>(new VipPrivilegeTemplateVO { ID = 1, dailyInstance = 5 });

        UIDailyInstancePanel panel = (UIDailyInstancePanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.DailyInstance);
        short serial = ServerReplies.Sent(NetMessageType.CG_WarDaily_Info);

        GC_WarDaily_Info_Msg open = new GC_WarDaily_Info_Msg();
        open.WarDailyTypes.Add(2);
        ServerReplies.Answer(serial, NetMessageType.GC_WarDaily_Info, open.Write);

        Assert.Equal(new[] { 2 }, DailyInstanceDataCenter.openStatus.WarDailyTypes);
        Assert.Equal(2, panel.instanceItemGrid.itemObjList.Count);
        Assert.True(Cell(panel, 2).enterObj.activeSelf);
        Assert.False(Cell(panel, 3).enterObj.activeSelf);

        serial = ServerReplies.Sent(NetMessageType.CG_WarDaily_ChallengeTimes);
        GC_WarDaily_ChallengeTimes_Msg times = new GC_WarDaily_ChallengeTimes_Msg();
        times.SubCustoms = new SubCustomsCountData { customsId = 2, surplusFightCount = 3 };
        ServerReplies.Answer(serial, NetMessageType.GC_WarDaily_ChallengeTimes, times.Write);

        Assert.Equal(3, DailyInstanceDataCenter.GetSubCustomsCountData(2).surplusFightCount);
        Assert.Equal("3/5", Cell(panel, 2).times.text);
    }

    // Job: the elite copy panel asks for its floor on opening; the reply reaches the elite copy
    // manager and the panel shows the stamina, the keys made of the key fragments, how many of
    // the floor's cards are still face down and the cards themselves; a face-down card's tap asks
    // to open its box and the open reply turns that card over.
    [Fact]
    public void EliteCopyInfoReplyFillsTheManagerAndThePanel()
    {
        ServerReplies.Start();
        ServerReplies.Table<constantTemplateVODataCenter>(new constantTemplateVO { id = 1, lokiTrickKey = 10 });
        EliteCopyPanel panel = (EliteCopyPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.EliteCopyPanel);
        short serial = ServerReplies.Sent(NetMessageType.CG_Elisitcopy_Info);

        GC_Elisitcopy_Info_Msg reply = new GC_Elisitcopy_Info_Msg { checkpointId = 4, tili = 3, keyFragmentNum = 23 };
        reply.checkpointBoxBean.Add(new CheckpointBoxBean { boxId = 1, status = (int)EnumEliteCopyCardType.Unopened });
        reply.checkpointBoxBean.Add(new CheckpointBoxBean { boxId = 2, status = (int)EnumEliteCopyCardType.JokerBox });
        reply.checkpointBoxBean.Add(new CheckpointBoxBean { boxId = 3, status = (int)EnumEliteCopyCardType.Unopened });
        ServerReplies.Answer(serial, NetMessageType.GC_Elisitcopy_Info, reply.Write);

        Assert.Equal(4, Singleton<EliteCopyManager>.Instance.EliteCopyInfoData.checkpointId);
        Assert.Equal("体力: 3", panel.tiliText.text);
        Assert.Equal("2", panel.keysText.text);
        Assert.Equal("3/10", panel.keysGragmentText.text);
        Assert.Equal("2/3", panel.progressText.text);
        Assert.True(panel.contentRoot.activeSelf);
        EliteCopyCardsCtrl first = panel.cardSpGrid.GetChild(0).GetComponent<EliteCopyCardsCtrl>();
        Assert.Equal("jingying_paimian05_img(1)", panel.cardSpGrid.GetChild(1).GetComponent<EliteCopyCardsCtrl>().iconImg.spriteName);

        first.OnClickCard();
        CG_Elisitcopy_open_Msg request = new CG_Elisitcopy_open_Msg();
        request.Read(ServerReplies.Body(NetMessageType.CG_Elisitcopy_open));
        Assert.Equal(1, request.boxIndex);
        GC_Elisitcopy_open_Msg open = new GC_Elisitcopy_open_Msg { checkpointId = 4, tili = 2, keyFragmentNum = 23 };
        open.checkpointBoxBean.Add(new CheckpointBoxBean { boxId = 1, status = (int)EnumEliteCopyCardType.Box });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Elisitcopy_open), NetMessageType.GC_Elisitcopy_open, open.Write);

        Assert.Equal((int)EnumEliteCopyCardType.Box, first.cardData.status);
        Assert.Equal("jingying_paimian01_img(1)", first.iconImg.spriteName);
        Assert.Equal("1/3", panel.progressText.text);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.EliteCopyPanel);
    }

    // Job: a daily instance's sweep reply (a fast war end of a daily wave) opens the sweep result
    // panel, which shows the run's row with its rewards.
    [Fact]
    public void TheSweepReplyShowsTheRunsRowWithItsRewards()
    {
        ServerReplies.Start();
        WarDailyCGMessage.CG_WarDaily_Sweeps(25, 1, true);
        GC_War_End_Msg end = new GC_War_End_Msg { waveId = 1000025, isFast = 1, win = 1, num = 1 };
        RewardsInfo rewards = new RewardsInfo();
        rewards.rewardDataList.Add(new RewardData { rewardId = 1, rewardKind = (int)EItemType.Silver, rewardCount = 100 });
        end.RewardsList.Add(rewards);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_WarDaily_Sweeps), NetMessageType.GC_War_End, end.Write);

        UIDailySaoDangResultPanel panel = (UIDailySaoDangResultPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.DailySaoDangResultPanel);
        try
        {
            UIDailySaoDangResultItem row = Assert.Single(panel.saodangGrid.GetComponentsInChildren<UIDailySaoDangResultItem>());
            Assert.Equal("100", Assert.Single(row.awardGrid.listAwardCtrl).IconCtrl.lblNumber.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.DailySaoDangResultPanel);
        }
    }
}
