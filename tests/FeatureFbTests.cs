using UnityEngine;
using Xunit;

// PvE levels and sweeps: the war replies reach BattleFieldDataCenter through NetService and the
// sweep result panel shows them (tests/FeatureFbTests.cs).
[Collection("Game")]
public class FeatureFbTests
{
    /// <summary>Starts the server replies with a level-30 role that has reached wave 10103.</summary>
    static void StartWithRole()
    {
        ServerReplies.Start();
        BattleFieldDataCenter.RemoveAllDatas();
        GC_Loading_Role_Msg role = new GC_Loading_Role_Msg();
        role.roleInfoBean.lv = 30;
        role.roleWarBean.maxWave = 10103;
        RoleDataCenter.SetRoleInfo(role);
    }

    /// <summary>Gives the role hero 5001 (hero 101, power 300); its level's row opens four PvP and
    /// four hang-up slots. The caller clears the heroes and the hero table.</summary>
    static void GiveHero()
    {
        HeroDataCenter.Clear();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101", star = 3 });
        ServerReplies.Table<PlayerExpTemplateVODataCenter>(new PlayerExpTemplateVO { lv = 30, pvpPlayer = 4, Idleteam = 4 });
        GC_HeroDetailedList_Show_Msg heroes = new GC_HeroDetailedList_Show_Msg { isInit = 1 };
        heroes.showHeroDetailedList.Add(new HeroAttributeBean { key = 5001, heroId = 101, lv = 7, fightPower = 300, finishFateIds = "" });
        HeroDataCenter.OnHeroDetailedListReceived(heroes);
    }

    // Job: a level's record comes with the level info reply to the request the level panel makes;
    // a sweep's reply (a fast war end) raises the wave's stars there, and opens the sweep result
    // panel, which lists one row per run.
    [Fact]
    public void LevelInfoAndSweepRepliesFillTheBattleFieldAndTheSweepPanel()
    {
        StartWithRole();

        BattleFieldDataCenter.IsExistLevelInfo(101);
        short serial = ServerReplies.Sent(NetMessageType.CG_War_Info);
        GC_War_Info_Msg level = new GC_War_Info_Msg { LevelId = 101 };
        level.WaveInfoList.Add(new WaveInfo { waveId = 10103, star = 1 });
        ServerReplies.Answer(serial, NetMessageType.GC_War_Info, level.Write);
        Assert.Equal(1, BattleFieldDataCenter.GetWaveStateInfo(101, 10103).star);

        WarCGMessage.CG_War_Sweeps(1, 10103, 2, true);
        serial = ServerReplies.Sent(NetMessageType.CG_War_Sweeps);
        GC_War_End_Msg end = new GC_War_End_Msg { waveId = 10103, isFast = 1, win = 1, star = 3, num = 2 };
        for (int run = 0; run < 2; run++)
        {
            RewardsInfo rewards = new RewardsInfo();
            rewards.rewardDataList.Add(new RewardData { rewardId = 1, rewardKind = (int)EItemType.Silver, rewardCount = 100 });
            end.RewardsList.Add(rewards);
        }
        ServerReplies.Answer(serial, NetMessageType.GC_War_End, end.Write);

        Assert.Equal(3, BattleFieldDataCenter.GetWaveStateInfo(101, 10103).star);
        Assert.Equal(2, BattleFieldDataCenter.getMoreStarNum);
        FbSaoDangResultpanel panel = (FbSaoDangResultpanel)UIPanelManagerLocal.instance.TryGetPanel("City/FbSaoDangResultpanel");
        Assert.True(panel.isUIActive);
        PlayerLoop.RunFrame(1f);
        FbSaoDangResultUIItem row = Assert.Single(panel.saodangGrid.GetComponentsInChildren<FbSaoDangResultUIItem>());
        Assert.Equal("100", row.awardCtrlArray[0].lblNumber.text);
    }

    // Job: a level whose info request was still unanswered at a logout is requested again after the
    // next login.
    [Fact]
    public void ALevelRequestedBeforeALogoutIsRequestedAgainAfterIt()
    {
        StartWithRole();
        BattleFieldDataCenter.IsExistLevelInfo(102);
        ServerReplies.Sent(NetMessageType.CG_War_Info);

        StartWithRole();
        BattleFieldDataCenter.IsExistLevelInfo(102);
        ServerReplies.Sent(NetMessageType.CG_War_Info);
    }

    // Job: the fight button's line-up panel shows the line-up's open and locked slots over the
    // role's heroes; a tap on a hero puts it in the line-up, whose power the panel then shows.
    [Fact]
    public void TheLineUpPanelListsTheHeroesAndATapPutsOneInTheLineUp()
    {
        StartWithRole();
        GiveHero();
        // The saved line-up is kept per server and role.
        GameServerVO oldServer = LevelManagerLogin.curSlectedGameServer;
        LevelManagerLogin.curSlectedGameServer = new GameServerVO { serverID = 1 };
        CommonFormationPanel panel = (CommonFormationPanel)UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.BattleFormationPanel, "NormalBattle");
        try
        {
            Assert.Equal(8, panel.upFormationGrid.itemInfoCount);
            UICamera.Click(Assert.Single(panel.downFormationGrid.itemObjList));
            Assert.Equal("300", panel.totalPowerLbl.text);
        }
        finally
        {
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.BattleFormationPanel);
            LevelManagerLogin.curSlectedGameServer = oldServer;
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: a won level's end reply opens the result panel: its stars play, its slot counts up to
    // the silver won, then the back button shows.
    [Fact]
    public void TheLevelResultPanelCountsTheRewardUpAndShowsTheBackButton()
    {
        BattleType oldType = Main.battleType;
        Main.battleType = BattleType.NORMAL_BATTLE;
        GC_War_End_Msg end = new GC_War_End_Msg { waveId = 10101, win = 1, star = 3, num = 1 };
        RewardsInfo rewards = new RewardsInfo();
        rewards.rewardDataList.Add(new RewardData { rewardId = 1, rewardKind = (int)EItemType.Silver, rewardCount = 300 });
        end.RewardsList.Add(rewards);
        // The panel plays its music through the audio manager and releases the level manager through
        // Main (the first scene's objects): made here, Main idle and only when no earlier test left one.
        Object audio = Object.Instantiate(Resources.Load("AudioMgr"));
        GameObject ownMain = null;
        if (Main.GetInstance() == null)
        {
            ownMain = new GameObject("Main");
            ownMain.AddComponent<Main>().enabled = false;
        }
        try
        {
            FbJieSuanWinUIPanel win = FeatureHeroTests.Open<FbJieSuanUIpanel>(UIPanelDefine.FbJieSuanUIpanel, end).winPanel;
            for (int frame = 0; frame < 100 && !win.backBtnAnimation.gameObject.activeSelf; frame++)
            {
                PlayerLoop.RunFrame(0.1f);
            }
            Assert.True(win.backBtnAnimation.gameObject.activeSelf);
            Assert.Equal("300", win.awardCtrlArray[0].lblNumber.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.FbJieSuanUIpanel);
            Main.battleType = oldType;
            Object.Destroy(ownMain);
            Object.Destroy(audio);
        }
    }

    // Rule (BattleFieldDataCenter.UpdateWaveInfo, UpdateLevelStarCanGetStateInfo): a wave keeps
    // its best stars while its play count follows the server; only a wave already on record
    // reports the stars gained, and then the level's star gifts whose tier its normal waves reach
    // become claimable; an elite wave (51 and up) of a level not on record gets no record.
    [Fact]
    public void AWaveKeepsItsBestStarsAndAKnownWaveOpensTheGiftsItsStarsReach()
    {
        BattleFieldDataCenter.RemoveAllDatas();
        BattleFieldDataCenter.getMoreStarNum = 0;
        ServerReplies.Table<BattleNormalSetVODataCenter>(new BattleNormalSetVO { waveID = 10201 });
        ServerReplies.Table<BattleLevelInfoVODataCenter>(new BattleLevelInfoVO { levelID = 102, levelGiftSet1 = 3, levelGiftSet2 = 6, levelGiftSet3 = 9 });

        BattleFieldDataCenter.UpdateWaveInfo(new GC_War_End_Msg { waveId = 10201, star = 2, num = 1 });
        Assert.Equal(2, BattleFieldDataCenter.GetWaveStateInfo(102, 10201).star);
        Assert.Equal(0, BattleFieldDataCenter.getMoreStarNum);

        BattleFieldDataCenter.UpdateWaveInfo(new GC_War_End_Msg { waveId = 10201, star = 1, num = 2 });
        WaveInfo wave = BattleFieldDataCenter.GetWaveStateInfo(102, 10201);
        Assert.Equal(2, wave.star);
        Assert.Equal(2, wave.num);
        Assert.Equal(0, BattleFieldDataCenter.getMoreStarNum);
        Assert.All(BattleFieldDataCenter.GetLevelInfo(102).GiftInfoList, g => Assert.Equal(0, g.state));

        BattleFieldDataCenter.UpdateWaveInfo(new GC_War_End_Msg { waveId = 10201, star = 3, num = 3 });
        Assert.Equal(1, BattleFieldDataCenter.getMoreStarNum);
        Assert.Equal(new[] { 1, 0, 0 }, BattleFieldDataCenter.GetLevelInfo(102).GiftInfoList.ConvertAll(g => g.state));

        BattleFieldDataCenter.UpdateWaveInfo(new GC_War_End_Msg { waveId = 10351, star = 3, num = 1 });
        Assert.Null(BattleFieldDataCenter.GetLevelInfo(103));
    }

    /// <summary>
    /// The level panel opened on wave 10101 of level 101 (waves 10101 and 10102), its level info
    /// reply, which opens the wave panel, and the wave panel's hang-up reply (idle wave 10102).
    /// The caller closes the two panels (CloseLevelPanels).
    /// </summary>
    static FbWaveDetailPanel OpenLevelPanel()
    {
        StartWithRole();
        DynamicDataCenter.RemoveAllData();
        if (AssetBundleLoader.GetInstance() == null)
        {
            new GameObject("AssetBundleLoader").AddComponent<AssetBundleLoader>();
        }
        ServerReplies.Table<BattleNormalSetVODataCenter>(new BattleNormalSetVO { waveID = 10101, levelID = 101, rePlayTimes = 5, money = 40, powerCast = 6, spoils = "7" },
            new BattleNormalSetVO { waveID = 10102, levelID = 101, rePlayTimes = 5 });
        ServerReplies.Table<BattleLevelInfoVODataCenter>(new BattleLevelInfoVO { levelID = 101 });
        ServerReplies.Table<BattleChapterTemplateVODataCenter>(new BattleChapterTemplateVO { ID = 1 });
        ServerReplies.Table<BattleStarRewardTemplateVODataCenter>();

        FeatureHeroTests.Open<UIFbLevelPanel>(UIPanelDefine.UIFbLevelPanel, 10101);
        GC_War_Info_Msg level = new GC_War_Info_Msg { LevelId = 101 };
        level.WaveInfoList.Add(new WaveInfo { waveId = 10102, star = 3, num = 1 });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_War_Info), NetMessageType.GC_War_Info, level.Write);
        GC_On_Hook_Info_Msg hangUp = new GC_On_Hook_Info_Msg { waveId = 10102 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_On_Hook_Info), NetMessageType.GC_On_Hook_Info, hangUp.Write);
        return (FbWaveDetailPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.FbWaveDetailPanel);
    }

    /// <summary>The two panels stop listening to later hang-up and war replies.</summary>
    static void CloseLevelPanels()
    {
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.FbWaveDetailPanel);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIFbLevelPanel);
    }

    // Job: the level panel opens on a wave and opens its wave panel, which asks for the hang-up
    // info; the reply's idle wave becomes the wave the panel fights, with its attempts shown.
    [Fact]
    public void TheHangUpReplyGivesTheWavePanelTheWaveToFight()
    {
        GameServerVO oldServer = LevelManagerLogin.curSlectedGameServer;
        LevelManagerLogin.curSlectedGameServer = new GameServerVO { serverID = 1 };
        try
        {
            FbWaveDetailPanel panel = OpenLevelPanel();
            Assert.True(panel.isUIActive);
            Assert.Equal("4/5", panel.lblCanFightTimes.text);
        }
        finally
        {
            CloseLevelPanels();
            LevelManagerLogin.curSlectedGameServer = oldServer;
        }
    }

    // Job: a tap on a wave of the level map (its mark) that is not the idle wave opens the wave's
    // drops: its silver, the experience its stamina cost gives at the player's level, its spoils.
    [Fact]
    public void AWaveTapOnTheLevelMapShowsTheWaveDrops()
    {
        GameServerVO oldServer = LevelManagerLogin.curSlectedGameServer;
        LevelManagerLogin.curSlectedGameServer = new GameServerVO { serverID = 1 };
        ServerReplies.Table<BattleSpoilsTemplateVODataCenter>(new BattleSpoilsTemplateVO { spoilsID = 7, item1Type = (int)EItemType.Diamond, item1Count = 5 });
        GameObject node = new GameObject("FbLevelItemMark");
        try
        {
            OpenLevelPanel();
            // The level map is an engine scene (not shipped): its wave mark is made as the map sets it.
            FbLevelItemMark mark = node.AddComponent<FbLevelItemMark>();
            mark.SetBattleNormalSetVO(10101);
            mark.OnBtnOpenClicked();

            FbWaveDetailAwardpanel awards = (FbWaveDetailAwardpanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.FbWaveDetailAwardpanel);
            Assert.True(awards.isUIActive);
            Assert.Equal(new[] { "40", "180", "5" }, awards.awardGrid.listAwardCtrl.ConvertAll(a => a.IconCtrl.lblNumber.text));
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.FbWaveDetailAwardpanel);
            CloseLevelPanels();
            Object.Destroy(node);
            LevelManagerLogin.curSlectedGameServer = oldServer;
            ServerReplies.Table<BattleSpoilsTemplateVODataCenter>();
        }
    }

    // Job: the wave panel's formation button opens the hang-up line-up (the formation panel's
    // dungeon prefab): twelve slots, the role's heroes below; a tapped hero saved goes to the
    // server as the hang-up line-up (battle array 1).
    [Fact]
    public void TheWavePanelsFormationSavesTheHangUpLineUp()
    {
        GameServerVO oldServer = LevelManagerLogin.curSlectedGameServer;
        LevelManagerLogin.curSlectedGameServer = new GameServerVO { serverID = 1 };
        GiveHero();
        try
        {
            OpenLevelPanel().OnFormationClicked();
            CommonFormationPanel panel = (CommonFormationPanel)UIPanelManagerGlobal.instance.TryGetPanel(UIPanelDefine.UICommonFormationPanel);
            Assert.True(panel.isFbFomationPanel);
            Assert.Equal(12, panel.upFormationGrid.itemInfoCount);
            UICamera.Click(Assert.Single(panel.downFormationGrid.itemObjList));
            panel.OnSaveFormation();

            MsgReader lineUp = ServerReplies.Body(NetMessageType.CG_Change_Battle_Array);
            Assert.Equal(1, lineUp.readInt());
            Assert.Equal(1, lineUp.readInt());
            Assert.Equal(5001L, lineUp.readLong());
        }
        finally
        {
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.UICommonFormationPanel);
            CloseLevelPanels();
            CommonFormation.ClearFormation(CommonFormation.HangUpFormationTag);
            LevelManagerLogin.curSlectedGameServer = oldServer;
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: the nightmare station panel's station button lists the role's heroes; a tapped hero is
    // sent to station on the panel's wave, and the station reply shows it there with its income.
    [Fact]
    public void AHeroPickedForTheNightmareStationIsSentToItsWave()
    {
        StartWithRole();
        GiveHero();
        try
        {
            FbNightmareStationPanel panel = FeatureHeroTests.Open<FbNightmareStationPanel>(UIPanelDefine.FbNightmareWaveUIpanel, 10351);
            panel.OnClickSeletedHeroToStation();
            ChooseHeroFbNightmareWavePanel choose = (ChooseHeroFbNightmareWavePanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ChooseHeroFbNightmareWavePanel);
            UICamera.Click(Assert.Single(choose.heroGrid.itemObjList));

            MsgReader station = ServerReplies.Body(NetMessageType.CG_StationedInfo);
            Assert.Equal(10351, station.readInt());
            Assert.Equal(5001L, station.readLong());
            Assert.False(choose.isUIActive);
            GC_Update_StationedInfo_Msg reply = new GC_Update_StationedInfo_Msg { waveId = 10351, stationedHerokey = 5001, stationedIncome = 20 };
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_StationedInfo), NetMessageType.GC_Update_StationedInfo, reply.Write);
            Assert.False(panel.goNoHero.activeSelf);
            Assert.Equal("20%", panel.lblCurAddGet.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ChooseHeroFbNightmareWavePanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.FbNightmareWaveUIpanel);
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: the level panel opened on an elite wave shows its chapter's three star reward boxes.
    [Fact]
    public void TheEliteLevelPanelShowsItsChaptersStarRewardBoxes()
    {
        StartWithRole();
        DynamicDataCenter.RemoveAllData();
        RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence = 10151;
        if (AssetBundleLoader.GetInstance() == null)
        {
            new GameObject("AssetBundleLoader").AddComponent<AssetBundleLoader>();
        }
        ServerReplies.Table<BattleNormalSetVODataCenter>(new BattleNormalSetVO { waveID = 10151, levelID = 101, isXtreme = EnumCollection.XTREME_ELITE, spoils = "" });
        ServerReplies.Table<BattleLevelInfoVODataCenter>(new BattleLevelInfoVO { levelID = 101 });
        ServerReplies.Table<BattleChapterTemplateVODataCenter>(new BattleChapterTemplateVO { ID = 1, levelType = 1, levelID = 101, chapterGiftSet1 = 3, chapterGiftSet2 = 6, chapterGiftSet3 = 9 },
            new BattleChapterTemplateVO { ID = 2, levelType = 2, levelID = 1 });
        ServerReplies.Table<BattleStarRewardTemplateVODataCenter>();
        try
        {
            UIFbLevelPanel panel = FeatureHeroTests.Open<UIFbLevelPanel>(UIPanelDefine.UIFbLevelPanel, 10151);
            GC_War_Info_Msg level = new GC_War_Info_Msg { LevelId = 101 };
            level.WaveInfoList.Add(new WaveInfo { waveId = 10151, star = 3, num = 1 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_War_Info), NetMessageType.GC_War_Info, level.Write);

            Assert.True(UIFbLevelPanel.isElite);
            Assert.Equal(new[] { "3", "6", "9" }, System.Array.ConvertAll(panel.awardBoxItems, b => b.lblStarNumber.text));
        }
        finally
        {
            CloseLevelPanels();
        }
    }

    // Job: the level panel opened on a nightmare wave keeps that wave for its detail panel,
    // though the player has also reached an elite wave.
    [Fact]
    public void TheNightmareLevelPanelKeepsItsOwnWave()
    {
        StartWithRole();
        DynamicDataCenter.RemoveAllData();
        RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence = 10151;
        RoleDataCenter.roleInfoData.roleWarBean.maxHardWave = 10351;
        if (AssetBundleLoader.GetInstance() == null)
        {
            new GameObject("AssetBundleLoader").AddComponent<AssetBundleLoader>();
        }
        ServerReplies.Table<BattleNormalSetVODataCenter>(new BattleNormalSetVO { waveID = 10151, levelID = 101, isXtreme = EnumCollection.XTREME_ELITE, spoils = "" },
            new BattleNormalSetVO { waveID = 10351, levelID = 103, isXtreme = EnumCollection.XTREME_NIGHTMARE, spoils = "" });
        ServerReplies.Table<BattleLevelInfoVODataCenter>(new BattleLevelInfoVO { levelID = 101 }, new BattleLevelInfoVO { levelID = 103 });
        ServerReplies.Table<BattleChapterTemplateVODataCenter>(new BattleChapterTemplateVO { ID = 1, levelType = 1, levelID = 101 });
        ServerReplies.Table<BattleStarRewardTemplateVODataCenter>();
        try
        {
            FeatureHeroTests.Open<UIFbLevelPanel>(UIPanelDefine.UIFbLevelPanel, 10351);

            Assert.True(UIFbLevelPanel.isNightmare);
            Assert.Equal(10351, UIFbLevelPanel.curWaveID);
        }
        finally
        {
            CloseLevelPanels();
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.FbSpecialWaveDetailUIpanel);
        }
    }

    // Job: a star reward row's own claim, once the server answers it, shows that row claimed.
    [Fact]
    public void AStarRewardRowsOwnClaimShowsTheRowClaimed()
    {
        StartWithRole();
        DynamicDataCenter.RemoveAllData();
        System.Collections.Generic.List<int> gotIds = BattleFieldDataCenter.starRewardGotIds;
        WarGCHandler.GC_Show_War_Star_Reward(new GC_Show_War_Star_Reward_Msg());
        BattleFieldDataCenter.UpdateNormalBattleInfo(new WaveLevelInfo { levelId = 101, levelStar = 3 });
        ServerReplies.Table<BattleStarRewardTemplateVODataCenter>(new BattleStarRewardTemplateVO { ID = 1, chapterGiftSet1 = 3 });
        try
        {
            FbAllStarAwardPanel panel = FeatureHeroTests.Open<FbAllStarAwardPanel>(UIPanelDefine.FbStarAwardPanel);
            panel.awardList.GetComponentInChildren<FbAllStarAwardCtrl>().OnObtainClick(null);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_War_Star_Reward), NetMessageType.GC_Get_War_Star_Reward, new GC_Get_War_Star_Reward_Msg().Write);
            Assert.True(panel.awardList.GetComponentInChildren<FbAllStarAwardCtrl>().complete.activeSelf);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.FbStarAwardPanel);
            BattleFieldDataCenter.starRewardGotIds = gotIds;
            ServerReplies.Table<BattleStarRewardTemplateVODataCenter>();
        }
    }
}
