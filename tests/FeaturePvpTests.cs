using System.Collections.Generic;
using UnityEngine;
using Xunit;

// PvP jobs (arena and ladder, competition): the request goes out through its CG message, the
// server's reply comes back through NetService to its handler, fills the data center, and the
// panel opened through the panel manager shows it.
[Collection("Game")]
public class FeaturePvpTests
{
    [Fact]
    public void ArenaReplyFillsTheArenaAndThePanelShowsTheRank()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, 8800);
        ArenaDataCenter.RemoveAllDatas();
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ArenaPanel, true);

        ArenaPanel.isOpenningPanel = true;
        ArenaDataCenter.RequestArenaList(true);
        short serial = ServerReplies.Sent(NetMessageType.CG_Show_Arena);
        GC_Show_Arena_Msg reply = new GC_Show_Arena_Msg { rank = 95, arenaLv = 2, clubFlag = "" };
        reply.arenaInfoList.Add(new ArenaInfo { roleKey = 77, rank = 94, name = "Bo", fightPower = 9100, clubFlag = "" });
        ServerReplies.Answer(serial, NetMessageType.GC_Show_Arena, reply.Write);

        Assert.Equal(95, ArenaDataCenter.GetMyRank());
        ArenaPanel panel = (ArenaPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ArenaPanel);
        Assert.True(panel.isUIActive);
        Assert.Equal("95", panel.rankLabel.text);
        Assert.Equal("8800", panel.powerLabel.text);
        // The opponent and the player, best rank first; a row shows its name, rank and power.
        Assert.Equal(2, panel.playerGrid.itemObjList.Count);
        Assert.Equal(new long[] { 77, 4242 }, ArenaDataCenter.arenaInfoList.ConvertAll(a => a.roleKey));
        ArenaPlayerItemCtrl row = panel.playerGrid.itemObjList[0].GetComponent<ArenaPlayerItemCtrl>();
        Assert.Equal(new[] { "Bo", "94", "9100" }, new[] { row.nameLabel.text, row.rankLabel.text, row.powerLabel.text });
    }

    static void AnswerArena(int rank, params ArenaInfo[] more)
    {
        ArenaDataCenter.RequestArenaList(true);
        GC_Show_Arena_Msg reply = new GC_Show_Arena_Msg { rank = rank, clubFlag = "" };
        reply.arenaInfoList.Add(new ArenaInfo { roleKey = 77, rank = 1, name = "Bo", clubFlag = "" });
        reply.arenaInfoList.AddRange(more);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Arena), NetMessageType.GC_Show_Arena, reply.Write);
    }

    // A lower number is a better rank: the open arena shows the places won once; the first rank
    // held, and a rank lost, show none.
    [Fact]
    public void ArenaShowsThePlacesWonOnceAndNoneForTheFirstRankOrALoss()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, 8800);
        ArenaDataCenter.RemoveAllDatas();
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ArenaPanel, true);
        ArenaPanel panel = (ArenaPanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.ArenaPanel);
        ArenaPanel.isOpenningPanel = true;

        AnswerArena(120);
        Assert.False(panel.rankUpObj.activeSelf);

        AnswerArena(95);
        Assert.True(panel.rankUpObj.activeSelf);
        Assert.Equal("+25", panel.rankUpLabel.text);
        Assert.Equal("95", panel.rankLabel.text);
        Assert.Equal(0, ArenaDataCenter.rankUp);

        panel.rankUpObj.SetActive(false);
        AnswerArena(130);
        Assert.False(panel.rankUpObj.activeSelf);
        Assert.Equal("130", panel.rankLabel.text);
        Assert.Equal(new long[] { 77, 4242 }, ArenaDataCenter.arenaInfoList.ConvertAll(a => a.roleKey));
    }

    // The server's list may name the player too; the player is then listed once.
    [Fact]
    public void ArenaListThatNamesThePlayerShowsThePlayerOnce()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, 8800);
        ArenaDataCenter.RemoveAllDatas();
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ArenaPanel, true);
        ArenaPanel.isOpenningPanel = true;
        AnswerArena(95, new ArenaInfo { roleKey = 4242, rank = 95, name = "S3.Hero", clubFlag = "" });

        Assert.Equal(new long[] { 77, 4242 }, ArenaDataCenter.arenaInfoList.ConvertAll(a => a.roleKey));
        Assert.Equal(2, ArenaPanel.instance.playerGrid.itemObjList.Count);
    }

    /// <summary>The arena opened on rank 95 with opponent 77, and the player's arena line-up.</summary>
    static ArenaPanel OpenArenaWithLineUp()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, 8800);
        ArenaDataCenter.RemoveAllDatas();
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ArenaPanel, true);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.StrengthEnergyBuyPanel, true);
        ArenaPanel panel = (ArenaPanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.ArenaPanel);
        ArenaPanel.isOpenningPanel = true;
        AnswerArena(95);
        GC_Arena_Embattle_Hero_Msg formation = new GC_Arena_Embattle_Hero_Msg();
        formation.arenaEmbattleList.Add(new ArenaEmbattleInfo { heroKey = 11, heroId = 3 });
        ArenaDataCenter.OnMyFormationDataReceived(formation);
        return panel;
    }

    // An opponent row's tap challenges it once the energy and the formation allow; with too
    // little energy the tap opens the energy purchase instead.
    [Fact]
    public void ArenaRowTapChallengesItsOpponentOrAsksForEnergy()
    {
        ArenaPanel panel = OpenArenaWithLineUp();
        int oldConsumption = StaticDataCenter.GetConstVO().energyConsumption;
        StaticDataCenter.GetConstVO().energyConsumption = 2;
        try
        {
            RoleDataCenter.UpdateRoleStrengthEnergyInfo(new PhysicalInfo { energy = 1 });
            UICamera.Click(panel.playerGrid.itemObjList[0]);
            Assert.True(UIPanelManagerLocal.instance.IsPanelOpen(UIPanelDefine.StrengthEnergyBuyPanel));
            Assert.Throws<System.InvalidOperationException>(() => ServerReplies.Sent(NetMessageType.CG_Challenge_Arena));

            RoleDataCenter.UpdateRoleStrengthEnergyInfo(new PhysicalInfo { energy = 2 });
            UICamera.Click(panel.playerGrid.itemObjList[0]);
            CG_Challenge_Arena_Msg challenge = new CG_Challenge_Arena_Msg();
            challenge.Read(ServerReplies.Body(NetMessageType.CG_Challenge_Arena));
            Assert.Equal(77L, challenge.roleKey);
        }
        finally
        {
            StaticDataCenter.GetConstVO().energyConsumption = oldConsumption;
        }
    }

    // Job: an opponent row's five-times button challenges it five times over; the reply (a grab
    // result of status Challege) opens the five-times result panel with its result and rewards.
    [Fact]
    public void ArenaFiveTimesChallengeShowsItsResultAndRewards()
    {
        ArenaPanel panel = OpenArenaWithLineUp();
        RoleDataCenter.UpdateRoleStrengthEnergyInfo(new PhysicalInfo { energy = 2 });
        try
        {
            panel.playerGrid.itemObjList[0].GetComponent<ArenaPlayerItemCtrl>().OnChallengeFiveTimesClick();
            CG_Challenge_Arena_Sweep_Msg sweep = new CG_Challenge_Arena_Sweep_Msg();
            sweep.Read(ServerReplies.Body(NetMessageType.CG_Challenge_Arena_Sweep));
            Assert.Equal(77L, sweep.roleKey);

            GC_Grab_Result_Msg reply = new GC_Grab_Result_Msg { status = (int)PvpReportStatus.Challege, result = 4 };
            RewardsList rewards = new RewardsList();
            rewards.rewardDataList.Add(new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = 120 });
            reply.rewardsList.Add(rewards);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Challenge_Arena_Sweep), NetMessageType.GC_Grab_Result, reply.Write);

            ArenaChallenge5TimesResultpanel result = (ArenaChallenge5TimesResultpanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ArenaChallenge5TimesResultpanel);
            Assert.True(result.isUIActive);
            Assert.Equal("4", result.resultLabel.text);
            Assert.Equal("120", Assert.Single(result.awardGrid.listAwardCtrl).IconCtrl.lblNumber.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ArenaChallenge5TimesResultpanel);
        }
    }

    static UILabberMatchPanel LadderPanel()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, 8800);
        LadderDataCenter.RemoveAllDatas();
        ServerReplies.Table<RankRewardTemplateVODataCenter>();
        ServerReplies.Table<VipPrivilegeTemplateVODataCenter>(new VipPrivilegeTemplateVO { ID = 1, ladderResetNub = 5 });
        // Tiers from the highest threshold down, as the dan table is kept.
        ServerReplies.Table<LadderDanTemplateVODataCenter>(
            new LadderDanTemplateVO { ladderID = 1, ladderNameID = "Gold", ladderIntegral = 500 },
            new LadderDanTemplateVO { ladderID = 2, ladderNameID = "Silver", ladderIntegral = 200 },
            new LadderDanTemplateVO { ladderID = 3, ladderNameID = "Bronze", ladderIntegral = 0 });
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.LabberMatchPanel, true);
        return (UILabberMatchPanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.LabberMatchPanel);
    }

    /// <summary>Opens the ladder; the server answers its info request with these points.</summary>
    static void OpenLadder(int integral)
    {
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.LabberMatchPanel);
        GC_Show_Ladder_Match_Info_Msg reply = new GC_Show_Ladder_Match_Info_Msg { ranking = 12, integral = integral, surplusChallengeTime = 4 };
        reply.rivalInfo.Add(new LadderMathRivalInfo { roleKey = 77, name = "Bo", fightPower = 9000, serverName = "" });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Ladder_Match_Info), NetMessageType.GC_Show_Ladder_Match_Info, reply.Write);
    }

    [Fact]
    public void LadderInfoReplyFillsTheLadderAndTheMainPageShowsTierPointsAndRivals()
    {
        UILabberMatchPanel panel = LadderPanel();

        OpenLadder(300);

        Assert.Equal(2, LadderDataCenter.GetMyDanVO().ladderID);
        UILadderMatchPage page = panel.lmMainPage;
        Assert.Equal("Silver", page.lblDanName1.text);
        Assert.Equal("300/500", page.lblIntegralValue.text);
        Assert.Equal("4", page.lblRemainCount.text);
        Assert.Equal("8800", page.lblFightValue.text);
        Assert.Equal("Bo", page.enemyList[0].lblEnemyName.text);
        Assert.True(page.enemyList[0].gameObject.activeSelf);
        Assert.False(page.enemyList[1].gameObject.activeSelf);
    }

    // The competition asked for before its data came (as the task and material links ask for it)
    // opens once both the main info and the status are in.
    [Fact]
    public void CompetitionRepliesOpenTheAskedPanelOnTheSignUpStage()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, 8800);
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

    // The tier-up notice opens only when the points rose into another tier: not on the first
    // info, not for points within the tier, not for a drop into a lower tier.
    [Fact]
    public void LadderTierUpNoticeOpensOnlyWhenThePointsRiseIntoAnotherTier()
    {
        UILabberMatchPanel panel = LadderPanel();
        const string goHigher = "City/UILadderMatchPanel_GoHigher";
        UIPanelManagerLocal.instance.ClosePanel(goHigher, true);

        OpenLadder(300);
        OpenLadder(450);
        Assert.False(UIPanelManagerLocal.instance.IsPanelOpen(goHigher));

        OpenLadder(520);
        Assert.True(UIPanelManagerLocal.instance.IsPanelOpen(goHigher));
        UILadderMatchPageDanUpAndNewOpen notice = (UILadderMatchPageDanUpAndNewOpen)UIPanelManagerLocal.instance.TryGetPanel(goHigher);
        Assert.Equal(string.Format(StormLocalization.Get("LadderMatch_UpDanTip"), "Gold"), notice.lblDanTip.text);
        Assert.Equal("Gold", panel.lmMainPage.lblDanName1.text);

        UIPanelManagerLocal.instance.ClosePanel(goHigher);
        OpenLadder(100);
        Assert.False(UIPanelManagerLocal.instance.IsPanelOpen(goHigher));
        Assert.Equal("Bronze", panel.lmMainPage.lblDanName1.text);
    }

    // Job: the tier-up notice shows the jump rewards of the tier reached beside those of the next.
    [Fact]
    public void LadderTierUpNoticeShowsTheJumpRewardsOfTheTierAndTheNext()
    {
        UILabberMatchPanel panel = LadderPanel();
        const string goHigher = "City/UILadderMatchPanel_GoHigher";
        UIPanelManagerLocal.instance.ClosePanel(goHigher, true);
        ServerReplies.Table<RankRewardTemplateVODataCenter>(
            new RankRewardTemplateVO { ladderRewardID = 1, rewardType = (int)EmLadderMatchRewardType.JumpDanReward, rewardConditions = 2, rewardType1 = 2, rewardNum1 = 30 },
            new RankRewardTemplateVO { ladderRewardID = 2, rewardType = (int)EmLadderMatchRewardType.JumpDanReward, rewardConditions = 1, rewardType1 = 2, rewardNum1 = 50 });
        try
        {
            OpenLadder(100);
            OpenLadder(300);

            UILadderMatchPageDanUpAndNewOpen notice = (UILadderMatchPageDanUpAndNewOpen)UIPanelManagerLocal.instance.TryGetPanel(goHigher);
            Assert.Equal("30", Assert.Single(notice.curDanAwards.listAwardCtrl).IconCtrl.lblNumber.text);
            Assert.Equal("50", Assert.Single(notice.nextDanAwards.listAwardCtrl).IconCtrl.lblNumber.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(goHigher);
            ServerReplies.Table<RankRewardTemplateVODataCenter>();
        }
    }

    // Job (LevelManagerPVP opens the start screen): each side's portraits show their heroes' stars,
    // and the side whose heroes have the higher summed power, here the right one, is marked first.
    [Fact]
    public void ThePvpStartScreenShowsEachHerosStarsAndMarksTheStrongerSideFirst()
    {
        ServerReplies.Start();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 3, nameType = "hero_3" });
        PvpDataCenter.leftInfo = new PvpPlayerInfo { name = "Al", godBeast = new RolePet() };
        PvpDataCenter.leftInfo.heroBeanList.Add(new HeroBean { heroKey = 11, heroId = 3, traitLv = 2, fightCap = 500 });
        PvpDataCenter.rightInfo = new PvpPlayerInfo { name = "Bo", godBeast = new RolePet() };
        PvpDataCenter.rightInfo.heroBeanList.Add(new HeroBean { heroKey = 91, heroId = 3, traitLv = 4, fightCap = 900 });
        PvpPanelStart start = (PvpPanelStart)UIPanelManagerGlobal.instance.OpenPanelIndependent(UIPanelDefine.PvpPanelStart);
        try
        {
            PlayerLoop.RunFrame(0.01f);

            Assert.Equal("herostar_02", start.leftInfo.heroCtrls[0].heroStar.stars[0].GetComponent<UISprite>().spriteName);
            Assert.Equal("herostar_04", start.rightInfo.heroCtrls[0].heroStar.stars[0].GetComponent<UISprite>().spriteName);
            Assert.False(start.leftInfo.goFirst.activeSelf);
            Assert.True(start.rightInfo.goFirst.activeSelf);
        }
        finally
        {
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.PvpPanelStart, true);
        }
    }

    // Job (Main.StartPvpBattleScene, LevelManagerPVP, PvpActorAI, PvpPetAI): a fight the game
    // starts and the loader sets up, one hero a side and a god beast on the left: after the start
    // screen both heroes run to their places, the god beast plays its birth and, when that ends,
    // the first round starts.
    [Fact]
    public void APvpRoundStartsWhenTheGodBeastOfASideEndsItsBirth()
    {
        ServerReplies.Start();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 3, nameType = "hero_3", model = 9501 }, new HeroTemplateVO { heroID = 4, nameType = "hero_4", model = 9501 });
        ServerReplies.Table<HeroSkillTemplateVODataCenter>(new HeroSkillTemplateVO { heroID = 3 }, new HeroSkillTemplateVO { heroID = 4 });
        ServerReplies.Table<PetTemplateVODataCenter>(new PetTemplateVO { ID = 7, sacredName = "Qilin", model = 9501 });
        ServerReplies.Table<NewFunctionTemplateVODataCenter>(new NewFunctionTemplateVO { ID = (int)EmOpenFunctionType.Battle_Skip });
        PvpDataCenter.leftInfo = new PvpPlayerInfo { name = "Al", godBeast = new RolePet { petId = 7 } };
        PvpDataCenter.leftInfo.heroBeanList.Add(new HeroBean { heroKey = 11, heroId = 3, baseHp = 100 });
        PvpDataCenter.rightInfo = new PvpPlayerInfo { name = "Bo", godBeast = new RolePet() };
        PvpDataCenter.rightInfo.heroBeanList.Add(new HeroBean { heroKey = 91, heroId = 4, baseHp = 100 });
        PVPBattleInfo battle = new PVPBattleInfo();
        battle.roundInfoList.Add(new PVPRoundInfo { round = 1, attackType = LevelManagerPVP.IS_INIT_ROUND });
        PvpDataCenter.pvpBattleList = new List<PVPBattleInfo> { battle };
        // The PvP scene's marks (an engine scene, not shipped): each side's hero and helper places,
        // the left god beast's place.
        GameObject level = new GameObject("Level");
        LevelInfo info = level.AddComponent<LevelInfo>();
        foreach (int id in new[] { 1, -1, 50, 51, -50, -51, LevelManagerPVP.PET_TOWER_MARK_ID })
        {
            GameObject mark = new GameObject("Tower" + id);
            mark.transform.SetParent(level.transform);
            mark.transform.position = new Vector3(id * 10, 0, 0);
            mark.AddComponent<TowerMark>().id = id;
        }
        // Main without its start (no splash): only its scene switch runs.
        Main main = new GameObject("Main").AddComponent<Main>();
        main.enabled = false;
        main.levelManagerGo = new GameObject("LevelManager");
        if (AssetBundleLoader.GetInstance() == null)
        {
            new GameObject("AssetBundleLoader").AddComponent<AssetBundleLoader>();
        }
        GameState oldState = Main.curState;
        EBattleGameMode oldMode = Main.gameMode;
        Object audio = Object.Instantiate(Resources.Load("AudioMgr"));
        try
        {
            Main.StartPvpBattleScene();
            for (int frame = 0; frame < 100 && LevelManagerPVP.instance?.state != LevelManagerPVP.STATE_IN_BATTLE; frame++)
            {
                PlayerLoop.RunFrame(0.1f);
            }

            Assert.Equal(LevelManagerPVP.STATE_IN_BATTLE, LevelManagerPVP.instance.state);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel("Battle/PvpPanel");
            Main.levelManager = null;
            Main.curState = Main.prevState = oldState;
            Main.gameMode = oldMode;
            Object.Destroy(main.levelManagerGo);
            Object.Destroy(main.gameObject);
            Object.Destroy(level);
            Object.Destroy(audio);
            PvpDataCenter.RemoveAllDatas();
            ServerReplies.Table<HeroTemplateVODataCenter>();
            ServerReplies.Table<HeroSkillTemplateVODataCenter>();
            ServerReplies.Table<PetTemplateVODataCenter>();
            ServerReplies.Table<NewFunctionTemplateVODataCenter>();
            // Main and the loader on it go at the frame's end, before another test's load.
            PlayerLoop.RunFrame(0.1f);
        }
    }
}
