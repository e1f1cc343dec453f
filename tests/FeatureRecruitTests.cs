using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Job: recruit (tests/FeatureRecruitTests.cs): the recruit page asks for the recruit state when it
// opens; the reply fills the recruit data center and the page's recruit tiers.
[Collection("Game")]
public class FeatureRecruitTests
{
    /// <summary>The timers Main carries, which the red dots of free draws and offers wait on; on an
    /// object not named Main, which the platform SDK's callbacks look up by that name.</summary>
    internal static void WithTimers()
    {
        if (TimerSchedule.GetInstance() == null)
        {
            new GameObject("TimerSchedule").AddComponent<TimerSchedule>();
            PlayerLoop.RunFrame();
        }
    }

    static RecruitInfo Recruit(EmRecruitType id, int cycleId, long freeCdTime)
    {
        return new RecruitInfo { recruitId = (int)id, recruitInfoId = cycleId, freeCdTime = freeCdTime };
    }

    // Job: the recruit page's request is answered with the recruit state; the data center keeps
    // each tier's entry and the senior tier shows its guaranteed-draw progress.
    [Fact]
    public void TheRecruitPageShowsTheRecruitStateItAskedFor()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        // The free recruit's red dot waits on a timer.
        WithTimers();
        ServerReplies.Table<PubFreeTemplateVODataCenter>(
            new PubFreeTemplateVO { ID = (int)EmRecruitType.Senior, itmeNum = 1, useDiamond = 280 },
            new PubFreeTemplateVO { ID = (int)EmRecruitType.Senior10, itmeNum = 10, useDiamond = 2520 });
        // The draw buttons follow the role's VIP privileges (row VIP level + 1).
        RoleDataCenter.roleInfoData.roleInfoBean.vipLv = 0;
        ServerReplies.Table<VipPrivilegeTemplateVODataCenter>(new VipPrivilegeTemplateVO { ID = 1, pubRecruitItem = 1, pubRecruitDiamond = 1 });
        ServerReplies.Table<RecruitycleTemplateVODataCenter>(new RecruitycleTemplateVO { ID = 21, willBe = "recruit_cycle_21" });

        UIRecruitPanel panel = FeatureHeroTests.Open<UIRecruitPanel>(UIPanelDefine.RecruitPanel);
        short serial = ServerReplies.Sent(NetMessageType.CG_Show_Recruit);

        GC_Show_Recruit_Msg reply = new GC_Show_Recruit_Msg { feedback = BagDataCenter.FeedBackSuccess };
        reply.recruitList.Add(Recruit(EmRecruitType.Junior, 0, 0));
        reply.recruitList.Add(Recruit(EmRecruitType.Senior, 21, 60000));
        reply.recruitList.Add(Recruit(EmRecruitType.Top, 0, 0));
        ServerReplies.Answer(serial, NetMessageType.GC_Show_Recruit, reply.Write);

        Assert.Equal(21, RecruitDataCenter.GetRecruitInfo((int)EmRecruitType.Senior).recruitInfoId);
        Assert.Equal("recruit_cycle_21", panel.seniorRecruit.progressOfSurpise.text);
        Assert.False(panel.seniorRecruit.oneTimesBtnGray.activeSelf);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.RecruitPanel);
    }

    // Job: the recruit reply opens the result panel; its slots show the recruited heroes in
    // order, each with its star grade.
    [Fact]
    public void TheRecruitResultPanelShowsTheRecruitedHeroes()
    {
        ServerReplies.Start();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 102, nameType = "hero_102", star = 4 },
            new HeroTemplateVO { heroID = 103, nameType = "hero_103", star = 3 });
        GC_Hero_Recruit_Msg msg = new GC_Hero_Recruit_Msg { feedback = BagDataCenter.FeedBackSuccess };
        msg.recruitHeroList.Add(new RecruitHeroInfo { isFragment = 1, heroId = 102 });
        msg.recruitHeroList.Add(new RecruitHeroInfo { isFragment = 1, heroId = 103 });
        try
        {
            UIRecruitResultPanel panel = FeatureHeroTests.Open<UIRecruitResultPanel>(UIPanelDefine.RecruitResultPanel, msg, false);

            Assert.Equal(new[] { "herostar_04", "herostar_03" }, panel.showItemCtrl.gridItemList.GetRange(0, 2).ConvertAll(x => x.star.spriteName));
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.RecruitResultPanel);
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: the treasure hall shows a draw slot per lottery of the lottery reply; the one-draw tap of
    // the lottery with a free draw left sends its draw once the drop effect has played.
    [Fact]
    public void TheTreasureHallShowsItsLotteriesAndAFreeDrawSendsTheDraw()
    {
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        TreasureUIpanel panel = OpenTreasureHall(new[] {
                new LotteryTemplateVO { ID = 1, treasureName = "treasure_1", itemID = 1001, freeType = TreasureItemCtrl.FREE_TYPE_DAILY_FREE, freeNum = 1, isDiamond = 1 },
                new LotteryTemplateVO { ID = 2, treasureName = "treasure_2", itemID = 1001, freeType = TreasureItemCtrl.FREE_TYPE_CD_FREE, isDiamond = 1 } },
            new[] { new LotteryInfo { id = 1, leftTimes = 1 }, new LotteryInfo { id = 2, freeCdTime = 60000 } }, 0);
        try
        {
            TreasureItemCtrl free = panel.treasureItemCollection.Find(t => t.treasureItemData.treasureInfo.id == 1);
            Assert.Equal("treasure_1", free.lblName.text);
            free.TreasureOneTimes();
            PlayerLoop.RunFrame(1.1f);

            MsgReader request = ServerReplies.Body(NetMessageType.CG_Lottery);
            Assert.Equal(1, request.readInt());
            Assert.Equal(1, request.readInt());
        }
        finally
        {
            CloseTreasureHall(vipLv);
        }
    }

    // Job: a lottery's free-draw cooldown of whole seconds, once run out, asks for the lotteries
    // again, whose reply brings the free draw.
    [Fact]
    public void ARunOutFreeDrawCooldownAsksForTheLotteriesAgain()
    {
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        OpenTreasureHall(new[] {
                new LotteryTemplateVO { ID = 1, treasureName = "treasure_1", itemID = 1001, freeType = TreasureItemCtrl.FREE_TYPE_DAILY_FREE, isDiamond = 1 },
                new LotteryTemplateVO { ID = 2, treasureName = "treasure_2", itemID = 1001, freeType = TreasureItemCtrl.FREE_TYPE_CD_FREE, isDiamond = 1 } },
            new[] { new LotteryInfo { id = 1 }, new LotteryInfo { id = 2, freeCdTime = 2000 } }, 0);
        short asked = ServerReplies.Sent(NetMessageType.CG_Show_Lottery);
        try
        {
            for (int frame = 0; frame < 6; frame++)
            {
                PlayerLoop.RunFrame(0.5f);
            }
            Assert.NotEqual(asked, ServerReplies.Sent(NetMessageType.CG_Show_Lottery));
        }
        finally
        {
            CloseTreasureHall(vipLv);
        }
    }

    /// <summary>The treasure hall opened on the reply that lists the lotteries' infos, with one free
    /// lucky-item refresh (VIP 0) of which refreshesUsed were used, paid refreshes priced by
    /// costs.</summary>
    static TreasureUIpanel OpenTreasureHall(LotteryTemplateVO[] lotteries, LotteryInfo[] infos, int refreshesUsed, params luckyRefreshTemplateVO[] costs)
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        ServerReplies.Table<LotteryTemplateVODataCenter>(lotteries);
        ServerReplies.Table<luckyPropsTemplateVODataCenter>(new luckyPropsTemplateVO { ID = 1, itemID = 1001, itemNum = 1, luckyValue = 100 });
        ServerReplies.Table<luckyValueTemplateVODataCenter>();
        ServerReplies.Table<luckyRefreshTemplateVODataCenter>(costs);
        RoleDataCenter.roleInfoData.roleInfoBean.vipLv = 0;
        ServerReplies.Table<VipPrivilegeTemplateVODataCenter>(new VipPrivilegeTemplateVO { ID = 1, treasureTimes = 1 });
        LotteryCGMessage.CG_Show_Lottery();
        GC_Show_Lottery_Msg reply = new GC_Show_Lottery_Msg { luckypropsid = 1, luckypropcount = refreshesUsed };
        reply.lotteryList.AddRange(infos);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Lottery), NetMessageType.GC_Show_Lottery, reply.Write);
        return FeatureHeroTests.Open<TreasureUIpanel>(UIPanelDefine.TreasureUIPanel);
    }

    /// <summary>The treasure hall closes, the VIP level is vipLv again and the hall's tables are
    /// empty.</summary>
    static void CloseTreasureHall(int vipLv)
    {
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TreasureUIPanel);
        RoleDataCenter.roleInfoData.roleInfoBean.vipLv = vipLv;
        ServerReplies.Table<LotteryTemplateVODataCenter>();
        ServerReplies.Table<luckyPropsTemplateVODataCenter>();
        ServerReplies.Table<luckyRefreshTemplateVODataCenter>();
        ServerReplies.Table<VipPrivilegeTemplateVODataCenter>();
    }

    // Job: paid lucky-item refreshes past the refresh-cost table (ids 1 and 2) cost its last row.
    [Fact]
    public void RefreshesPastTheCostTableCostItsLastRow()
    {
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        TreasureUIpanel panel = OpenTreasureHall(new[] { new LotteryTemplateVO { ID = 1, itemID = 1001 }, new LotteryTemplateVO { ID = 2, itemID = 1001 } },
            new[] { new LotteryInfo { id = 1 }, new LotteryInfo { id = 2 } }, 5,
            new luckyRefreshTemplateVO { refreshNum = 1, cost = 50 }, new luckyRefreshTemplateVO { refreshNum = 2, cost = 100 });
        try
        {
            Assert.Equal("100", panel.refreshCount.text);
        }
        finally
        {
            CloseTreasureHall(vipLv);
        }
    }

    // Job: a lottery whose ten-draw takes 5 items, 7 held: the reward's repeat draws once, which
    // leaves too few items, so the next repeat asks before it spends diamonds.
    [Fact]
    public void TheSecondRepeatDrawAsksBeforeSpendingDiamonds()
    {
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        OpenTreasureHall(new[] { new LotteryTemplateVO { ID = 1, itemID = 1001, itemTenNum = 5, tenNum = 100, isDiamond = 1 }, new LotteryTemplateVO { ID = 2, itemID = 1001 } },
            new[] { new LotteryInfo { id = 1 }, new LotteryInfo { id = 2 } }, 0);
        ItemDataInfo held = new ItemDataInfo { itemBagInfo = new ItemBagInfo { itemId = 1001, count = 7 } };
        BagDataCenter.GetItemsInBag().Add(held);
        List<LotteryRewardInfo> rewards = new List<LotteryRewardInfo> { new LotteryRewardInfo(), new LotteryRewardInfo() };
        TreasureRewardPanel reward = FeatureHeroTests.Open<TreasureRewardPanel>(UIPanelDefine.TreasureRewardPanel, rewards, 1);
        try
        {
            reward.OnBtnTreasureAgainClick();
            short first = ServerReplies.Sent(NetMessageType.CG_Lottery);
            reward.OnBtnTreasureAgainClick();
            PlayerLoop.RunFrame();

            Assert.Equal(first, ServerReplies.Sent(NetMessageType.CG_Lottery));
            Assert.True(UIPanelManagerGlobal.instance.IsPanelOpen(UIPanelDefine.UILogPanel));
        }
        finally
        {
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.UILogPanel, true);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TreasureRewardPanel);
            BagDataCenter.GetItemsInBag().Remove(held);
            TreasureDataCenter.remindItemDic.Clear();
            CloseTreasureHall(vipLv);
        }
    }

    // Job: the directional swap's hero list (its left box) lists the four- and five-star heroes,
    // ordered by lock, star and then level, highest first; a faction tab keeps that faction's.
    [Fact]
    public void TheSwapListsTheFourStarHeroesByLevel()
    {
        ServerReplies.Start();
        HeroDataCenter.Clear();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 401, nameType = "hero_401", star = 4, campType = 1 },
            new HeroTemplateVO { heroID = 402, nameType = "hero_402", star = 4, campType = 2 });
        FeatureHeroTests.LevelUpAnsweredWith(new HeroAttributeBean { key = 5001, heroId = 401, lv = 10, finishFateIds = "" },
            new HeroAttributeBean { key = 5002, heroId = 402, lv = 20, finishFateIds = "" });
        // Loaded and shown without its open, which shows the model stage of the first scene (tests
        // don't have it); the hero list follows the hero data as it does when open.
        UIRecruitSubstitutionPanel panel = (UIRecruitSubstitutionPanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.SubstitutionRecruitPanel);
        try
        {
            panel.gameObject.SetActive(true);
            panel.OnLeftBoxClick();

            Assert.Equal(new long[] { 5002, 5001 }, panel.heroIconList.itemObjList.ConvertAll(o => o.GetComponent<HeroIconCtr>().hero.heroServerData.key));
            UICamera.Click(panel.downTab.cellList[1].gameObject);
            Assert.Equal(1, panel.heroIconList.itemInfoCount);
            Assert.Equal(5002, panel.heroIconList.itemObjList[0].GetComponent<HeroIconCtr>().hero.heroServerData.key);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.SubstitutionRecruitPanel, true);
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: the limited recruit's score box that the score reached is claimed from its award panel;
    // the server's claim reply opens the box and plays its open effect.
    [Fact]
    public void AClaimedScoreBoxPlaysItsOpenEffect()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        WithTimers();
        UILimitRecruitPanel panel = FeatureHeroTests.Open<UILimitRecruitPanel>(UIPanelDefine.LimitRecruitPanel);
        try
        {
            GC_Show_LimitRecruitDetail_Msg detail = new GC_Show_LimitRecruitDetail_Msg { activityId = 5, endTime = SystemDataCenter.GetServerTime() + 3600000 };
            detail.limitRecruitMyRankInfoBean.score = 20;
            detail.limitRecruitScoreRewardList.Add(new LimitRecruitScoreRewardBean { scoreId = 1, score = 10 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_LimitRecruitDetail), NetMessageType.GC_Show_LimitRecruitDetail, detail.Write);
            UILimitRecruitScoreBoxDetail box = panel.boxScoreList[0];
            box.OnBoxClick();
            ((UIDailyTaskBoxAwardPanel)UIPanelManagerLocal.instance.TryGetPanel("City/DailyTaskBoxAwardPanel")).OnBtnGetAwardClick();
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_ActivityReward), NetMessageType.GC_Update_LimitRecruitGetScore, new GC_Update_LimitRecruitGetScore_Msg { scoreId = 1 }.Write);

            Assert.True(box.openBoxGo.activeSelf);
            Assert.True(box.openEffect.isPlaying);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.LimitRecruitPanel);
        }
    }
}
