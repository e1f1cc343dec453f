using System.Collections.Generic;
using UnityEngine;
using Xunit;

// World and army boss: the boss replies reach their data centers through NetService and the boss
// panels show them (tests/FeatureBossTests.cs).
[Collection("Game")]
public class FeatureBossTests
{
    // Job: the world boss panel asks for the current boss on opening; the reply fills
    // WorldBossDataCenter and the panel, which stays open, shows the player's rank and damage, the
    // boss's tab and the rank rows.
    [Fact]
    public void WorldBossReplyFillsItsDataCenterAndThePanel()
    {
        ServerReplies.Start();
        WorldBossDataCenter.RemoveAllData();
        ServerReplies.Table<WorldBossTemplateVODataCenter>(new WorldBossTemplateVO { ID = 7, bossLv = 45, bossNameId = "Boss_7", hp = 10000 });

        WorldBossUIPanel panel = (WorldBossUIPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.WorldBossUIPanel);
        short serial = ServerReplies.Sent(NetMessageType.CG_Get_CrrBoss);

        GC_Get_CrrBoss_Msg reply = new GC_Get_CrrBoss_Msg { code = 7, ranking = 3, hurt = 6245, openBossBattle = 1, openCdTime = 60000 };
        reply.bossRankList.Add(new BossRole { nickname = "second", ranking = 2 });
        reply.bossRankList.Add(new BossRole { nickname = "first", ranking = 1 });
        ServerReplies.Answer(serial, NetMessageType.GC_Get_CrrBoss, reply.Write);

        Assert.Equal(7, WorldBossDataCenter.curWorldBossInfo.code);
        Assert.Equal("3", panel.lblMyRank.text);
        Assert.Equal("6245", panel.lblCurrentHarm.text);
        Assert.Equal("Lv.45", panel.lblBossLev.text);
        Assert.Equal(7, panel.gridWorldBoss.itemObjList[0].GetComponent<WorldBossTabItemCtrl>().bossData.code);
        Assert.Equal(2, panel.gridRank.itemInfoList.Count);
        Assert.Equal("first", panel.gridRank.itemObjList[0].GetComponent<WorldBossRankItemCtrl>().lblName.text);
        // The double-damage countdown and window hide their own groups, not the panel.
        Assert.True(panel.gameObject.activeSelf);
    }

    // Job: the world boss panel's reward button opens its reward page, one row a rank band from the
    // reward table, each row showing the band's rewards.
    [Fact]
    public void WorldBossRewardPageListsTheRewardsOfEachRankBand()
    {
        ServerReplies.Start();
        WorldBossDataCenter.RemoveAllData();
        ServerReplies.Table<WorldBossTemplateVODataCenter>(new WorldBossTemplateVO { ID = 7, bossLv = 45, bossNameId = "Boss_7", hp = 10000 });
        ServerReplies.Table<WorldBossRewardTemplateVODataCenter>(
            new WorldBossRewardTemplateVO { ID = 1, topLimit = 1, lowerLimit = 1, itemType1 = 2, itemNum1 = 500 },
            new WorldBossRewardTemplateVO { ID = 4, topLimit = 4, lowerLimit = 10, itemType1 = 2, itemNum1 = 100, itemType2 = 2, itemNum2 = 7 });
        WorldBossUIPanel panel = (WorldBossUIPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.WorldBossUIPanel);
        try
        {
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_CrrBoss), NetMessageType.GC_Get_CrrBoss, new GC_Get_CrrBoss_Msg { code = 7, openBossBattle = 1 }.Write);

            panel.OnHarmRankBtnClicked();

            Assert.True(panel.awardPanel.gameObject.activeSelf);
            List<GameObject> rows = panel.awardPanel.gridAward.itemObjList;
            Assert.Equal(2, rows.Count);
            Assert.Equal("500", Assert.Single(rows[0].GetComponent<WorldBossAwardItemCtrl>().awardGrid.listAwardCtrl).IconCtrl.lblNumber.text);
            Assert.Equal(new[] { "100", "7" }, rows[1].GetComponent<WorldBossAwardItemCtrl>().awardGrid.listAwardCtrl.ConvertAll(a => a.IconCtrl.lblNumber.text));
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.WorldBossUIPanel);
            ServerReplies.Table<WorldBossRewardTemplateVODataCenter>();
        }
    }

    static int[] TabCodes(WorldBossUIPanel panel)
    {
        List<int> codes = new List<int>();
        foreach (GameObject tab in panel.gridWorldBoss.itemObjList)
        {
            codes.Add(tab.GetComponent<WorldBossTabItemCtrl>().bossData.code);
        }
        return codes.ToArray();
    }

    // Rule (WorldBossUIPanel.ShowTabWordBossItem): the tabs are the past bosses, then the live boss;
    // a live boss code of 0 or below adds no tab; the last tab is selected and shows its rank.
    [Fact]
    public void WorldBossTabsArePastBossesThenTheLiveOneAndTheLastIsShown()
    {
        ServerReplies.Start();
        WorldBossDataCenter.RemoveAllData();
        ServerReplies.Table<WorldBossTemplateVODataCenter>(
            new WorldBossTemplateVO { ID = 5, bossNameId = "Boss_5", hp = 10000 },
            new WorldBossTemplateVO { ID = 6, bossNameId = "Boss_6", hp = 10000 },
            new WorldBossTemplateVO { ID = 7, bossNameId = "Boss_7", hp = 10000 });
        WorldBossUIPanel panel = (WorldBossUIPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.WorldBossUIPanel);
        short current = ServerReplies.Sent(NetMessageType.CG_Get_CrrBoss);

        BossCGMessage.CG_Get_BossList();
        short past = ServerReplies.Sent(NetMessageType.CG_Get_BossList);
        GC_Get_BossList_Msg list = new GC_Get_BossList_Msg();
        list.bossList.Add(new BossInfo { code = 5, ranking = 40 });
        list.bossList.Add(new BossInfo { code = 6, ranking = 12 });
        ServerReplies.Answer(past, NetMessageType.GC_Get_BossList, list.Write);
        ServerReplies.Answer(current, NetMessageType.GC_Get_CrrBoss, new GC_Get_CrrBoss_Msg { code = 0 }.Write);

        Assert.Equal(new[] { 5, 6 }, TabCodes(panel));
        Assert.Equal("12", panel.lblMyRank.text);

        BossCGMessage.CG_Get_CrrBoss();
        current = ServerReplies.Sent(NetMessageType.CG_Get_CrrBoss);
        ServerReplies.Answer(current, NetMessageType.GC_Get_CrrBoss, new GC_Get_CrrBoss_Msg { code = 7, ranking = 3, openBossBattle = 1 }.Write);

        Assert.Equal(new[] { 5, 6, 7 }, TabCodes(panel));
        Assert.Equal("3", panel.lblMyRank.text);
    }

    // Job: the army boss panel's "add attempts" opens the buy dialog (the prefab City/UIDailyBuyChallege
    // carries UIDailyBuyChallege) with the next purchase's price; confirming closes it and sends the
    // purchase through the panel's SurebuyChallege.
    [Fact]
    public void AddAttemptsOpensTheBuyDialogWhoseConfirmSendsThePurchase()
    {
        ServerReplies.Start();
        // A boss info an earlier test received would answer the panel's request at once.
        DynamicDataCenter.RemoveAllData();
        StaticDataCenter.GetConstVO().armyBOSSNum = 5;
        ServerReplies.Table<ArmyBossTemplateVODataCenter>(new ArmyBossTemplateVO { ID = 3, bossLv = 3, hp = 1000 });
        ServerReplies.Table<ArmyBossRewardTemplateVODataCenter>();
        ServerReplies.Table<ArmyBossBuyTemplateVODataCenter>(
            new ArmyBossBuyTemplateVO { ID = 1, buyNum = 2, price = 40 },
            new ArmyBossBuyTemplateVO { ID = 2, buyNum = 2, price = 80 });
        GC_Loading_Role_Msg role = new GC_Loading_Role_Msg();
        role.roleResBean.diamond = 100;
        RoleDataCenter.SetRoleInfo(role);
        ClubBossUIPanel panel = (ClubBossUIPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ArmyBossUIPanel);
        GC_Get_Club_BossInfo_Msg reply = new GC_Get_Club_BossInfo_Msg { lv = 3, hp = 455, surplustimes = 0, vipbuytimes = 1 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_Club_BossInfo), NetMessageType.GC_Get_Club_BossInfo, reply.Write);

        panel.ClickAddFightCount();
        UIDailyBuyChallege dialog = UIPanelManagerLocal.instance.GetPanelCtrl<UIDailyBuyChallege>(UIPanelDefine.DailyBuyChallege);
        Assert.True(dialog.isUIActive);
        Assert.Equal("80", dialog.priceLabel.text);
        Assert.False(dialog.buyTimesLabel.gameObject.activeSelf);

        if (UIRoot.list.Count == 0)
        {
            new GameObject("UI Root").AddComponent<UIRoot>();
        }
        dialog.OnClickSure();
        ServerReplies.Sent(NetMessageType.CG_ClubBoss_Buy_BattleCount);
        for (int i = 0; i < 10; i++)
        {
            PlayerLoop.RunFrame();
        }
        Assert.False(UIPanelManagerLocal.instance.IsPanelOpen(UIPanelDefine.DailyBuyChallege));
    }

    // Job: the army boss panel (its prefab carries ClubBossUIPanel) asks for the club's boss on
    // opening; the reply fills ClubBossDataCenter and the panel shows the boss's level, the health
    // left, the attempts left and the level strip around it; a tap on the boss challenges it.
    [Fact]
    public void ArmyBossReplyFillsItsDataCenterAndThePanel()
    {
        ServerReplies.Start();
        // A boss info an earlier test received would answer the panel's request at once.
        DynamicDataCenter.RemoveAllData();
        StaticDataCenter.GetConstVO().armyBOSSNum = 5;
        ServerReplies.Table<ArmyBossTemplateVODataCenter>(
            new ArmyBossTemplateVO { ID = 3, bossLv = 3, hp = 1000 },
            new ArmyBossTemplateVO { ID = 4, bossLv = 4, hp = 2000 });

        ClubBossUIPanel panel = (ClubBossUIPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ArmyBossUIPanel);
        short serial = ServerReplies.Sent(NetMessageType.CG_Get_Club_BossInfo);
        GC_Get_Club_BossInfo_Msg reply = new GC_Get_Club_BossInfo_Msg { lv = 3, hp = 455, surplustimes = 2, rank = 4 };
        ServerReplies.Answer(serial, NetMessageType.GC_Get_Club_BossInfo, reply.Write);

        Assert.Equal(455, ClubBossDataCenter.clubBossInfo.hp);
        Assert.Equal("LV.3", panel.lblBossLv.text);
        Assert.Equal("45%", panel.lblRemainBlood.text);
        Assert.Equal("2/5", panel.lblTodayCanFightTimes.text);
        Assert.Equal("LV.2", panel.lblLVs[1].text);
        Assert.Equal("LV.4", panel.lblLVs[3].text);

        // A tap on the boss model (the prefab's dragClubBoss1) challenges the boss.
        EmPVPType pvpType = PvpDataCenter.pvpType;
        try
        {
            UICamera.Click(panel.dragClubBoss1.gameObject);
            Assert.Equal(3, ServerReplies.Body(NetMessageType.CG_ClubBoss_battle).readInt());
        }
        finally
        {
            PvpDataCenter.pvpType = pvpType;
        }
    }

    // Job: the army boss panel's reward preview, once the reward list reply is in, marks the
    // first-kill reward the club has claimed and leaves the one it can still claim unmarked.
    [Fact]
    public void TheArmyBossRewardPreviewMarksOnlyTheClaimedReward()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        StaticDataCenter.GetConstVO().armyBOSSNum = 5;
        ServerReplies.Table<ArmyBossTemplateVODataCenter>(new ArmyBossTemplateVO { ID = 3, bossLv = 3, hp = 1000 }, new ArmyBossTemplateVO { ID = 4, bossLv = 4, hp = 2000 });
        ServerReplies.Table<ArmyBossRewardTemplateVODataCenter>(
            new ArmyBossRewardTemplateVO { ID = 2, bossLv = 2, firstKill = 21, repeatKill = 22 },
            new ArmyBossRewardTemplateVO { ID = 3, bossLv = 3, firstKill = 31, repeatKill = 32 });
        // The reward lists are built from that table when the data center is next reached; a
        // panel an earlier test left still holds that test's boss, so it goes too.
        ClubBossDataCenter.instance.RemoveAllData();
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ArmyBossUIPanel, true);
        MyClubInfoBean club = ClubDataCenter.clubInfo;
        ClubDataCenter.clubInfo = new MyClubInfoBean { lv = 1 };
        try
        {
            ClubBossUIPanel panel = (ClubBossUIPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ArmyBossUIPanel);
            GC_Get_Club_BossInfo_Msg boss = new GC_Get_Club_BossInfo_Msg { lv = 3, hp = 0, surplustimes = 2 };
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_Club_BossInfo), NetMessageType.GC_Get_Club_BossInfo, boss.Write);
            GC_ClubBoss_Lv_Reward_List_Msg rewards = new GC_ClubBoss_Lv_Reward_List_Msg();
            rewards.fist.Add(3);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_ClubBoss_Lv_Reward_List), NetMessageType.GC_ClubBoss_Lv_Reward_List, rewards.Write);
            panel.ClickGetReward();

            List<GameObject> rows = panel.bossRewardPanel.firstRewardGrid.itemObjList;
            Assert.Equal(new[] { 2, 3 }, rows.ConvertAll(o => o.GetComponent<ClubWorldBossKillItemUI>().rewardData.lv));
            Assert.Equal(new[] { false, true }, rows.ConvertAll(o => o.GetComponent<ClubWorldBossKillItemUI>().hadGetImg.activeSelf));
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ArmyBossUIPanel, true);
            ClubDataCenter.clubInfo = club;
            ServerReplies.Table<ArmyBossRewardTemplateVODataCenter>();
            ClubBossDataCenter.instance.RemoveAllData();
        }
    }

    // Job (PVPResultPanel): the result panel opened on a world boss win shows its title, then the
    // award grid, then the back buttons that leave it.
    [Fact]
    public void AWorldBossWinOnTheResultPanelEndsWithTheBackButtons()
    {
        PvpDataCenter.pvpBattleResult = new GC_Grab_Result_Msg { status = (int)EM_ResultType.WorldBossWin };
        PVPResultPanel panel = (PVPResultPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.PVPResultPanel, true);
        try
        {
            for (int i = 0; i < 30; i++)
            {
                PlayerLoop.RunFrame(0.1f);
            }
            Assert.True(panel.awardGridAnimation.gameObject.activeSelf);
            Assert.True(panel.backBtnAnimation.gameObject.activeSelf);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.PVPResultPanel);
            PvpDataCenter.pvpBattleResult = null;
        }
    }
}
