/*
 * Drives the activity and gift panels against a scripted server. Tests fill template tables with
 * ServerReplies.Table and trigger requests by calling a CG message, opening a panel or clicking a
 * widget. They answer the request found by ServerReplies.Sent with a reply built here and written
 * by the message's own Write, then assert on panel widgets or on a request body read through
 * ServerReplies.Body. A reply can only be answered after its request is sent, so the order of
 * trigger, Sent and Answer matters. Pushed activities ride on the answer to a time request
 * (PushActivity), and animations are advanced with Frames. Panels, data centers and tables are
 * shared static state across the Game collection, so finally blocks close panels, clear activity
 * data and call Table with no rows for each table the test filled.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Operation activities (tests/FeatureActivityTests.cs): the activity list the server pushes and the
// resident activities the activity button asks for fill the activity data; the resident reply
// opens the activity panel, whose list shows both, and its daily gift state is kept; a tapped
// activity lists its conditions, exchanges or gifts. The offer, roulette, golden egg, happy go,
// chaos belle, ranking, mine detail, worship and stage gift panels show their replies in their
// shipped layout and act on them.
[Collection("Game")]
public class FeatureActivityTests
{
    [Fact]
    public void ResidentActivityReplyOpensTheActivityPanelWithTheActivityList()
    {
        // Every test here calls Start before it triggers any request.
        ServerReplies.Start();
        OperationActivityDataCenter.RemoveAllData();
        // hasGetDailyGift is set false by hand so that the true asserted later can only come from
        // the box reply.
        OperationActivityDataCenter.hasGetDailyGift = false;
        DynamicDataCenter.RemoveAllData();
        // Function 601 gets a row named Act_Resident; function 602 is given no row.
        ServerReplies.Table<FunctionTemplateVODataCenter>(
            new FunctionTemplateVO { FunctionID = 601, TypeID = 900, statusID = 1, ActivityName = "Act_Resident" });

        // The server pushes the activity list with the answer to a request in flight.
        SystemCGMessage.CG_Sys_GetTime();
        GC_Show_Activity_Msg pushed = new GC_Show_Activity_Msg();
        pushed.activityList.Add(new ActivityList { activityId = 7, activityType = 300, activityName = "Act_Pushed", operType = 1, activityKind = 1, modelType = (int)ActivtyTemplateType.Common });
        // The time request is looked up by its P_CG_MessageID value cast to ushort, unlike the
        // NetMessageType ids that the other requests use. The activity list is written as the
        // reply to it.
        ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), NetMessageType.GC_Show_Activity, pushed.Write);

        // The activity button asks for the resident activities; their reply opens the panel.
        OperationActivityDataCenter.RequestOperationActivityStaticData();
        GC_Resident_Info_Msg resident = new GC_Resident_Info_Msg();
        resident.functionIdList.Add(601);
        resident.functionIdList.Add(602);
        // One end time is added for each function id, in the same order as the ids.
        resident.endTime.Add(1800000000000L);
        resident.endTime.Add(1800000000000L);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Resident_Info), NetMessageType.GC_Resident_Info, resident.Write);

        // The test does not open this panel; it is found open because the resident reply opened
        // it.
        UIOperationActivityPanel panel = UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.OperationActivityPanel) as UIOperationActivityPanel;
        Assert.True(panel.isUIActive);
        // Function 602 has no table row and is left out.
        Assert.Equal(2, OperationActivityDataCenter.GetOperationActivityListShowInPanel().Count);
        // The pushed activity is listed before the resident one, and each title is the activity
        // name with _01 added.
        Assert.Equal(new[] { "Act_Pushed_01", "Act_Resident_01" },
            panel.activityItemGrid.itemObjList.ConvertAll(o => o.GetComponent<UIOperationItem>().title.text).ToArray());

        // box_state 1 is expected to set hasGetDailyGift.
        GC_Show_Activity_Box_Msg box = new GC_Show_Activity_Box_Msg { box_state = 1 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Activity_Box), NetMessageType.GC_Show_Activity_Box, box.Write);
        Assert.True(OperationActivityDataCenter.hasGetDailyGift);

        // A tap on the pushed activity asks for its detail; the common template lists its
        // conditions, the reached one with its claim button.
        UICamera.Click(panel.activityItemGrid.itemObjList[0]);
        // The detail's only row has rewardState 1 and a reward of 50 of kind 2; that row is
        // expected to show its claim button.
        GC_Show_ActivityDetail_Msg detail = new GC_Show_ActivityDetail_Msg { activityId = 7, endTime = 1800000000000L };
        ActivityItemBean reached = new ActivityItemBean { activityItemId = 1, progress = "1#1", rewardState = 1 };
        reached.itemRewardList.Add(new RewardData { rewardKind = 2, rewardCount = 50 });
        detail.activityItemBeanList.Add(reached);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ActivityDetail), NetMessageType.GC_Show_ActivityDetail, detail.Write);
        // The common template is reached through the panel's activityCommon field and cast to its
        // type.
        UIOperationConditionItem row = ((UIOperationActivityTemplateCommon)panel.activityCommon).conditionGrid.itemObjList[0].GetComponent<UIOperationConditionItem>();
        Assert.True(row.rewardBtn.gameObject.activeSelf);
        Assert.Equal("50", Assert.Single(row.gridCtrl.listAwardCtrl).IconCtrl.lblNumber.text);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationActivityPanel);
    }

    // Job: a tapped exchange activity lists its exchanges in its own template; a tapped month and
    // week gift activity (a resident one) lists its gifts with their rewards.
    [Fact]
    public void TappedExchangeAndGiftActivitiesListTheirRows()
    {
        ServerReplies.Start();
        OperationActivityDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        // Function 602 uses the month and week gift bag template and has type id 901.
        ServerReplies.Table<FunctionTemplateVODataCenter>(new FunctionTemplateVO { FunctionID = 602, TypeID = 901, statusID = (int)ActivtyTemplateType.MonthAndWeekGiftBag });
        // Gift 72 gives 30 diamonds, with a purchase limit of 2.
        ServerReplies.Table<GiftsTemplateVODataCenter>(new GiftsTemplateVO { ID = 72, itemType1 = (int)EItemType.Diamond, itemNum1 = 30, Limit = 2 });
        try
        {
            SystemCGMessage.CG_Sys_GetTime();
            GC_Show_Activity_Msg pushed = new GC_Show_Activity_Msg();
            // Activity 8 uses the exchange template. As the pushed activity it is listed first,
            // with resident 602 second.
            pushed.activityList.Add(new ActivityList { activityId = 8, activityType = 300, operType = 1, activityKind = 1, modelType = (int)ActivtyTemplateType.Exchange });
            ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), NetMessageType.GC_Show_Activity, pushed.Write);
            OperationActivityDataCenter.RequestOperationActivityStaticData();
            GC_Resident_Info_Msg resident = new GC_Resident_Info_Msg();
            resident.functionIdList.Add(602);
            resident.endTime.Add(1800000000000L);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Resident_Info), NetMessageType.GC_Resident_Info, resident.Write);
            UIOperationActivityPanel panel = UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.OperationActivityPanel) as UIOperationActivityPanel;

            // Tapping the first row sends the detail request. For an exchange activity the answer
            // is a GC_Show_ExchangeDetail, not a GC_Show_ActivityDetail.
            UICamera.Click(panel.activityItemGrid.itemObjList[0]);
            GC_Show_ExchangeDetail_Msg exchange = new GC_Show_ExchangeDetail_Msg { activityId = 8, endTime = 1800000000000L };
            ExchangeActivityItemBean item = new ExchangeActivityItemBean { itemId = 1, canExchangeTimes = 3 };
            // The exchange costs 100 diamonds before and 80 after, and the row's new cost shows
            // the 80.
            item.beforeConsumeList.Add(new RewardData { rewardKind = (int)EItemType.Diamond, rewardCount = 100 });
            item.afterConsumeList.Add(new RewardData { rewardKind = (int)EItemType.Diamond, rewardCount = 80 });
            item.itemRewardList.Add(new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = 5 });
            exchange.exchangeActivityItemList.Add(item);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ActivityDetail), NetMessageType.GC_Show_ExchangeDetail, exchange.Write);
            // The exchange template is reached through the panel's activityShop field.
            UIOperationActivityExchangeItem row = ((UIOperationActivityTemplateExchange)panel.activityShop).conditionGrid.itemObjList[0].GetComponent<UIOperationActivityExchangeItem>();
            Assert.Equal("80", row.newCostNum.text);

            UICamera.Click(panel.activityItemGrid.itemObjList[1]);
            // The gift reply's activityId is 901, the function's TypeID, not its function id 602.
            GC_Resident_Activity_Msg gifts = new GC_Resident_Activity_Msg { activityId = 901, endTime = 1800000000000L };
            gifts.activityGiftBeanList.Add(new ActivityGiftBean { id = 72, surplusTime = 3600000 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Resident_Activity), NetMessageType.GC_Resident_Activity, gifts.Write);
            OperationConditionMonthAndWeekItem gift = ((UIOperationMonthAndWeekPanel)panel.activityMonthAndWeekGiftBag).itemsGrid.itemObjList[0].GetComponent<OperationConditionMonthAndWeekItem>();
            // The single award shows the 30 diamonds from gift template 72, which the reply itself
            // does not carry. The buy button is expected to be enabled.
            Assert.Equal("30", Assert.Single(gift.gridCtrl.listAwardCtrl).IconCtrl.lblNumber.text);
            Assert.True(gift.buyBtn.isEnabled);
        }
        finally
        {
            // Closes the panel with the second argument true, clears the activity data and empties
            // both tables so their rows do not reach later tests.
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationActivityPanel, true);
            OperationActivityDataCenter.RemoveAllData();
            ServerReplies.Table<FunctionTemplateVODataCenter>();
            ServerReplies.Table<GiftsTemplateVODataCenter>();
        }
    }

    // Job: a mine's detail lists its helpers; the player, one of them, can give up helping.
    [Fact]
    public void AMineDetailListsItsHelpersAndAHelperCanGiveUp()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        // LoadRole(20) from FeatureTaskTests loads the player's role at level 20.
        FeatureTaskTests.LoadRole(20);
        // Mine 101 lies in area 1, tab 1, position 1 and costs 10 of cost type 2. The coin row
        // shares that id of 2.
        ServerReplies.Table<mineTemplateVODataCenter>(new mineTemplateVO { ID = 101, areaid = 1, tab = 1, position = 1, costtype = 2, costnum = 10 });
        ServerReplies.Table<coinTemplateVODataCenter>(new coinTemplateVO { ID = 2 });
        ServerReplies.Table<produceTemplateVODataCenter>(new produceTemplateVO { ID = 1 });
        // The club bonus table is set with no rows.
        ServerReplies.Table<mineClubAddTemplateVODataCenter>();
        try
        {
            // The mine page the player comes from, then the mine's detail.
            MineCGMessage.CG_Tab_Data(1, 1);
            // The tab page for area 1, tab 1 is answered first, before the detail panel opens.
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Tab_Data), NetMessageType.GC_Tab_Data, new GC_Tab_Data_Msg { tab = 1, areaId = 1, clubName = "", clubFlag = "" }.Write);
            // Opens the detail panel with mine id 101 as its parameter; opening it sends the mine
            // data request answered below.
            GrabMineDetailPanel panel = FeatureHeroTests.Open<GrabMineDetailPanel>(UIPanelDefine.GrabMineDetailPanel, 101);
            GC_Mine_Data_Msg mine = new GC_Mine_Data_Msg { uid = 9001, name = "Alpha", clubFlag = "", mineId = 101, time = 1800 };
            mine.helperList.Add(new HelperData { name = "Helper", uid = 9002 });
            // This second helper is the one the test treats as the player: name S3.Hero, uid 4242.
            mine.helperList.Add(new HelperData { name = "S3.Hero", uid = 4242, outPut = 7 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Mine_Data), NetMessageType.GC_Mine_Data, mine.Write);
            // Only active helper rows are read, and they appear in the reply's order.
            Assert.Equal(new[] { "Helper", "S3.Hero" }, panel.grabHelperList.FindAll(h => h.gameObject.activeSelf).ConvertAll(h => h.nameLabel.text).ToArray());
            Assert.True(panel.cancelBtn.activeSelf);
            // Cancel asks first, and only the confirm in the result log sends the give-up request.
            // That request's first int is the mine id 101.
            panel.OnCancelBtnClick();
            panel.OnResultLogSureBtnClick();
            Assert.Equal(101, ServerReplies.Body(NetMessageType.CG_Mine_Helper_GiveUp).readInt());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.GrabMineDetailPanel, true);
            // CurrentMineMsg is cleared so that the next test does not see this mine.
            GrabMineDataCenter.CurrentMineMsg = null;
            ServerReplies.Table<mineTemplateVODataCenter>();
            ServerReplies.Table<coinTemplateVODataCenter>();
            ServerReplies.Table<produceTemplateVODataCenter>();
        }
    }

    // The server pushes an activity with the answer to a request in flight.
    static void PushActivity(int id, ActivityType type)
    {
        // Sends a time request and answers it with a list of one activity. The id and type go into
        // both activityType and type, and endTime is fixed.
        SystemCGMessage.CG_Sys_GetTime();
        GC_Show_Activity_Msg pushed = new GC_Show_Activity_Msg();
        pushed.activityList.Add(new ActivityList { activityId = id, activityType = (int)type, type = (int)type, operType = 1, activityKind = 1, endTime = 1800000000000L });
        ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), NetMessageType.GC_Show_Activity, pushed.Write);
    }

    /// <summary>
    /// Runs count game frames of the given seconds each; Frames(60, 0.1f) advances 6 seconds.
    /// </summary>
    static void Frames(int count, float seconds)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame(seconds);
        }
    }

    /// <summary>
    /// Builds a reward of kind 2 with the given count, used by the offer and newcomer tests.
    /// </summary>
    static RewardData Diamonds(int count)
    {
        return new RewardData { rewardKind = 2, rewardCount = count };
    }

    // Best sell shows the offer's rewards and its claim reply shows them in the reward panel; the
    // huge award shows its first tier's rewards and the price of its charge row.
    [Fact]
    public void OfferPanelsShowTheirRewards()
    {
        ServerReplies.Start();
        try
        {
            // Sale 7 gives 300 of item type 2.
            ServerReplies.Table<SaleListDataCenter>(new SaleList { saleID = 7, itemType1 = 2, itemNum1 = 300 });
            SystemCGMessage.CG_Sys_GetTime();
            // The offer, with status COMPLETED, arrives as the reply to a time request, like a
            // pushed activity.
            GC_Get_SeckillCharge_Msg offer = new GC_Get_SeckillCharge_Msg { seckillid = 7, surplustime = 3600000, status = UIBestSellPanel.COMPLETED };
            ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), NetMessageType.GC_Get_SeckillCharge, offer.Write);
            // The panel is opened only after the offer reply has been answered.
            UIBestSellPanel bestSell = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.BestSellPanel) as UIBestSellPanel;
            Assert.Equal("300", Assert.Single(bestSell.awardGrid.listAwardCtrl).IconCtrl.lblNumber.text);
            bestSell.OnBtnGetRewardClicked();
            // The claim reply is empty, so the 300 in the reward panel must come from sale row 7,
            // not from the reply.
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_SeckillReward), NetMessageType.GC_Get_SeckillReward, new GC_Get_SeckillReward_Msg().Write);
            // The reward panel is held by the global panel manager, while the best sell panel is
            // held by the local one.
            CommonRewardPanel reward = UIPanelManagerGlobal.instance.TryGetPanel(UIPanelDefine.CommonRewardPanel) as CommonRewardPanel;
            Assert.Equal("300", Assert.Single(reward.awardCtrl.listAwardCtrl).IconCtrl.lblNumber.text);

            ServerReplies.Table<ChargeStatusTemplateVODataCenter>(new ChargeStatusTemplateVO { ID = 21 });
            // Charge 21 belongs to the running app's platform and costs 30.
            ServerReplies.Table<ChargeTemplateVODataCenter>(new ChargeTemplateVO { ID = 21, statusID = 21, platform = DownloadManager.AppId, chargeRmb = 30 });
            UIOperationActivityHugeAwardArrive huge = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.OperationHugeAwardArrivePanel) as UIOperationActivityHugeAwardArrive;
            // The reply names charge 21, with lastTime -1 and day 2; list1 holds the first tier,
            // 500 of kind 2.
            GC_Show_Favorable_Data_Msg tiers = new GC_Show_Favorable_Data_Msg { lastTime = -1, rechargeId = 21, day = 2 };
            tiers.list1.Add(Diamonds(500));
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Favorable_Data), NetMessageType.GC_Show_Favorable_Data, tiers.Write);
            Assert.Equal("500", Assert.Single(huge.awardGrid.listAwardCtrl).IconCtrl.lblNumber.text);
            // The price label is expected to read NormalCharge30Money, built around the charge's
            // 30.
            Assert.Equal("NormalCharge30Money", huge.lblBuyPrice.text);
        }
        finally
        {
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.CommonRewardPanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.BestSellPanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationHugeAwardArrivePanel);
            ServerReplies.Table<SaleListDataCenter>();
            ServerReplies.Table<ChargeStatusTemplateVODataCenter>();
            ServerReplies.Table<ChargeTemplateVODataCenter>();
        }
    }

    // A growth gift bag whose gift has no template still shows its purchase limit.
    [Fact]
    public void GrowthGiftBagWithoutAGiftTemplateShowsItsLimit()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        OperationActivityDataCenter.RemoveAllData();
        SystemCGMessage.CG_Sys_GetTime();
        GC_Show_Activity_Msg pushed = new GC_Show_Activity_Msg();
        // Activity 9 uses the growth gift bag template, and no gifts table is filled here.
        pushed.activityList.Add(new ActivityList { activityId = 9, activityType = 300, operType = 1, activityKind = 1, modelType = (int)ActivtyTemplateType.GrowUpGiftBag });
        ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), NetMessageType.GC_Show_Activity, pushed.Write);
        // The panel is opened directly, so the detail request is sent by hand below.
        UIOperationActivityPanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.OperationActivityPanel) as UIOperationActivityPanel;
        try
        {
            GC_Show_ActivityDetail_Msg detail = new GC_Show_ActivityDetail_Msg { activityId = 9, endTime = 1800000000000L };
            detail.activityItemBeanList.Add(new ActivityItemBean { activityItemId = 1, progress = "0#2#10#3600000#0#0#99#1" });
            ActivityCGMessage.CG_Show_ActivityDetail(9);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ActivityDetail), NetMessageType.GC_Show_ActivityDetail, detail.Write);
            UIOperationGrowGiftbagTempPanel gift = (UIOperationGrowGiftbagTempPanel)panel.activityGrowUpGiftBag;
            // The expected notice is the localized LimitBuyTimes format filled with 2.
            Assert.Equal(string.Format(StormLocalization.Get("LimitBuyTimes:{0}"), 2), gift.noticeText2.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationActivityPanel, true);
            OperationActivityDataCenter.RemoveAllData();
        }
    }

    // A star gift that unlocks while its panel is open can be claimed once its countdown ends.
    [Fact]
    public void StarGiftBecomesClaimableWhenItsCountdownEnds()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        // Opened with an empty parameter array; opening it sends the star gift list request
        // answered below.
        UIRedPacket_star panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.UIRedPacket_star, new object[0]) as UIRedPacket_star;
        try
        {
            GC_GET_STARGIFTBAG_DATA_Msg list = new GC_GET_STARGIFTBAG_DATA_Msg();
            // The gift unlocks one second after the current server time, counted in seconds, so
            // its button starts hidden.
            list.beanList.Add(new StarGiftBagBean { itemId = 5001, time = (int)(SystemDataCenter.GetServerTime() / 1000) + 1 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_GET_STARGIFTBAG_DATA), NetMessageType.GC_GET_STARGIFTBAG_DATA, list.Write);
            UIRedPacket_staritem item = panel.grid.itemObjList[0].GetComponent<UIRedPacket_staritem>();
            Assert.False(item.Btn.gameObject.activeSelf);
            // What the item's countdown sends it when it ends.
            item.gameObject.SendMessage("TimeOver");
            Assert.True(item.Btn.gameObject.activeSelf);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIRedPacket_star, true);
        }
    }

    // The membership newcomer gift, opened after a reward claimed in another activity, shows its
    // item's rewards; a member's claim is sent and its reply closes the panel.
    [Fact]
    public void TheNewcomerGiftStaysOpenUntilItsOwnClaimIsAnswered()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        OperationActivityDataCenter.RemoveAllData();
        // The role's shown membership level and state are saved here and restored in finally,
        // because the test changes them.
        RoleInfoBean role = RoleDataCenter.roleInfoData.roleInfoBean;
        int level = role.showYellowVipLevel, state = role.showYellowVipState;
        try
        {
            // The newcomer gift is activity 9.
            PushActivity(9, ActivityType.QQZONE_NEWBIE);
            // A claim in activity 8 is sent and answered before the newcomer panel opens.
            ActivityCGMessage.CG_Get_ActivityReward(8, 1, 1);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_ActivityReward), NetMessageType.GC_Get_ActivityReward, new GC_Get_ActivityReward_Msg().Write);
            YellowDiamondNewPlayerGiftPanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.YellowDiamondNewPlayerGiftPanel) as YellowDiamondNewPlayerGiftPanel;
            GC_Show_ActivityDetail_Msg detail = new GC_Show_ActivityDetail_Msg { activityId = 9, endTime = 1800000000000L };
            ActivityItemBean item = new ActivityItemBean { activityItemId = 1, rewardState = 1 };
            item.itemRewardList.Add(Diamonds(50));
            detail.activityItemBeanList.Add(item);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ActivityDetail), NetMessageType.GC_Show_ActivityDetail, detail.Write);
            // The panel is still open after the detail reply has been answered.
            Assert.True(panel.isUIActive);
            Assert.Equal("50", Assert.Single(panel.awardGrid.listAwardCtrl).IconCtrl.lblNumber.text);

            // Level 1 with state 3 makes the left button send the claim as a member.
            role.showYellowVipLevel = 1;
            role.showYellowVipState = 3;
            panel.OnLeftBtnClicked();
            // Only the answer to the panel's own claim closes it.
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_ActivityReward), NetMessageType.GC_Get_ActivityReward, new GC_Get_ActivityReward_Msg().Write);
            Assert.False(panel.isUIActive);
        }
        finally
        {
            role.showYellowVipLevel = level;
            role.showYellowVipState = state;
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.YellowDiamondNewPlayerGiftPanel, true);
            OperationActivityDataCenter.RemoveAllData();
        }
    }

    // The limited-time offer's boxes show the detail's gifts, the first one to buy selected; a
    // tapped reached gift is claimed.
    [Fact]
    public void LimitedTimeOfferBoxesShowTheGiftsAndClaimTheSelectedOne()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        PushActivity(81, ActivityType.LIMITTIMEOFFER);
        UIOperationLimitedTimeOffersPanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.OperationLimitedTimeOffersPanel) as UIOperationLimitedTimeOffersPanel;
        try
        {
            GC_Show_ActivityDetail_Msg detail = new GC_Show_ActivityDetail_Msg { activityId = 81, endTime = 1800000000000L };
            // Item 1 is reached (rewardState 1), and item 2 is not (rewardState 0).
            detail.activityItemBeanList.Add(new ActivityItemBean { activityItemId = 1, progress = "300#1000", rewardState = 1 });
            detail.activityItemBeanList.Add(new ActivityItemBean { activityItemId = 2, progress = "300#3000", rewardState = 0 });
            ActivityCGMessage.CG_Show_ActivityDetail(81, true);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ActivityDetail), NetMessageType.GC_Show_ActivityDetail, detail.Write);
            // The first gift still to buy, item 2 in box 1, starts selected with the buy view
            // shown.
            Assert.True(panel.boxList[1].selectStatus.activeSelf);
            Assert.True(panel.buyObj.activeSelf);

            // Selecting the reached box 0 shows the receive view instead.
            panel.boxList[0].OnBoxClick();
            Assert.True(panel.canReceiveObj.activeSelf);
            panel.OnReceiveBtnClick();
            // The claim's body holds the activity id 81 first, then the item id 1.
            MsgReader claim = ServerReplies.Body(NetMessageType.CG_Get_ActivityReward);
            Assert.Equal(81, claim.readInt());
            Assert.Equal(1, claim.readInt());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationLimitedTimeOffersPanel);
            OperationActivityDataCenter.RemoveAllData();
        }
    }

    // The roulette's slots show the wheel's list; a free spin's reply turns the wheel and then
    // shows the won reward.
    [Fact]
    public void RouletteSpinStopsOnTheWonSlotAndShowsTheReward()
    {
        ServerReplies.Start();
        RoulettePanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.RoulettePanel) as RoulettePanel;
        try
        {
            // The pool holds 10000 diamonds. The second slot's 250 reads as 250 / 10000 = 2.5% in
            // the assertion below.
            GC_Show_TurnTable_Msg wheel = new GC_Show_TurnTable_Msg { poolDiamond = 10000, freeTime = 3600000 };
            wheel.rewardItemDataList.Add(new RewardItemData { rewardKind = 2, rewardCount = 100 });
            wheel.rewardItemDataList.Add(new RewardItemData { rewardKind = 2, rewardCount = 250 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_TurnTable), NetMessageType.GC_Show_TurnTable, wheel.Write);
            Assert.Equal("2.5%", panel.rewardIcons[1].lblNumber.text);

            // ClickOneTime sends the spin. Its reply names the 250 reward and lowers the pool to
            // 9750.
            panel.ClickOneTime();
            GC_Play_TurnTable_Msg won = new GC_Play_TurnTable_Msg { poolDiamond = 9750, trurnTableScore = 1, freeTime = 3600000 };
            won.rewardItemDataList.Add(new RewardItemData { rewardKind = 2, rewardCount = 250 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Play_TurnTable), NetMessageType.GC_Play_TurnTable, won.Write);
            // 60 frames of 0.1 s give the wheel 6 seconds before the result panel is looked up.
            Frames(60, 0.1f);
            RoulettleRewardPanel result = UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.RoulettleRewardPanel) as RoulettleRewardPanel;
            Assert.True(result.isUIActive);
            Assert.Equal("250", Assert.Single(result.awardCtrl.listAwardCtrl).IconCtrl.lblNumber.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.RoulettleRewardPanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.RoulettePanel);
        }
    }

    // The six eggs show the server's egg state, a broken one with what it gave; a tap on a whole
    // egg hits it.
    [Fact]
    public void GoldenEggsShowTheirStateAndAWholeOneIsHit()
    {
        ServerReplies.Start();
        UIGoldenEggPanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.OperationGoldenEggPanel) as UIGoldenEggPanel;
        try
        {
            // Only seat 2 is broken, having given 30 of item type 2.
            GC_Show_Egg_Data_Msg eggs = new GC_Show_Egg_Data_Msg { integralMax = 100, lastTime = 3600000 };
            eggs.eggList.Add(new EggBean { seat = 2, itemType = 2, itemNum = 30 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Egg_Data), NetMessageType.GC_Show_Egg_Data, eggs.Write);
            // There are six egg controls, and seat 2 shows at index 1 while index 0 stays whole.
            Assert.Equal(6, panel.goldenEggCtrlList.Count);
            Assert.True(panel.goldenEggCtrlList[0].fullEggObj.activeSelf);
            Assert.True(panel.goldenEggCtrlList[1].brokenEggObj.activeSelf);
            Assert.Equal("30", panel.goldenEggCtrlList[1].awardCtrl.IconCtrl.lblNumber.text);

            // The hit request is checked after 8 frames of 0.1 s, and its body starts with seat 1.
            UICamera.Click(panel.goldenEggCtrlList[0].gameObject);
            Frames(8, 0.1f);
            Assert.Equal(1, ServerReplies.Body(NetMessageType.CG_Egg_Frenzy).readInt());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationGoldenEggPanel);
        }
    }

    // Happy go lays the round's cells on the road; a throw rolls the die and moves the token that
    // many cells, to the reward of the cell it lands on.
    [Fact]
    public void HappyGoThrowMovesTheTokenToTheRewardOfItsCell()
    {
        ServerReplies.Start();
        // The free throw count in the constants is set to 1 and restored in finally.
        int oldFreeTimes = StaticDataCenter.GetConstVO().happyGOFreeTime;
        StaticDataCenter.GetConstVO().happyGOFreeTime = 1;
        // Builds a full level-1 road of MAX_ROAD_CELL_COUNT item cells. Cell n gives n of kind 2,
        // so a cell's number and its reward always match.
        HappyGoTemplateVO[] road = new HappyGoTemplateVO[UIOperationHappyGoGameCtrl.MAX_ROAD_CELL_COUNT];
        for (int n = 1; n <= road.Length; n++)
        {
            road[n - 1] = new HappyGoTemplateVO { ID = n, level = 1, number = n, roadType = (int)EmHappyGoGameRoadCellType.Item, itemType = 2, itemNum = n };
        }
        ServerReplies.Table<HappyGoTemplateVODataCenter>(road);
        // Hero 101 is the hero that the detail reply names.
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101" });
        PushActivity(77, ActivityType.HAPPYGO);
        UIOperationHappyGoPanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.OperationHappyGoPanel) as UIOperationHappyGoPanel;
        try
        {
            // The token starts on grid 2 with hero 101.
            GC_Show_HappyGo_ActivityDetail_Msg detail = new GC_Show_HappyGo_ActivityDetail_Msg { activityId = 77, endTime = 1800000000000L, gridId = 2, heroId = 101 };
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ActivityDetail), NetMessageType.GC_Show_HappyGo_ActivityDetail, detail.Write);
            UIOperationHappyGoGameCtrl game = panel.gameCtrl;
            // Index 15 holds cell 16, so its label reads 16.
            Assert.Equal("16", game.roadCellArray[15].itemCtrl.lblNumber.text);

            game.OnPlayBtnClicked();
            // A roll of 3 from grid 2 ends on cell 2 + 3 = 5, whose reward is 5.
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_HappyGo_Dice), NetMessageType.GC_HappyGo_Dice, new GC_HappyGo_Dice_Msg { stepNum = 3 }.Write);
            // 80 frames of 0.05 s give the move 4 seconds.
            Frames(80, 0.05f);
            Assert.Equal(5, game.moveObject.pos);
            CommonRewardPanel reward = UIPanelManagerGlobal.instance.TryGetPanel(UIPanelDefine.CommonRewardPanel) as CommonRewardPanel;
            Assert.Equal("5", Assert.Single(reward.awardCtrl.listAwardCtrl).IconCtrl.lblNumber.text);
        }
        finally
        {
            StaticDataCenter.GetConstVO().happyGOFreeTime = oldFreeTimes;
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.CommonRewardPanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationHappyGoPanel);
            OperationActivityDataCenter.RemoveAllData();
            ServerReplies.Table<HappyGoTemplateVODataCenter>();
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // The chaos belle rows show the charge and spend rewards; a reached box picked and claimed is
    // marked claimed.
    [Fact]
    public void ChaosBelleBoxesShowTheRewardsAndAReachedOneIsClaimed()
    {
        ServerReplies.Start();
        UIOperationChaosBellePanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.OperationChaosBellePanel) as UIOperationChaosBellePanel;
        try
        {
            // The player has charged 150. Left box id 1 at 100 is reached and id 2 at 300 is not;
            // id 3, with only a spend cost, is the first right box.
            GC_Show_Belles_Msg belles = new GC_Show_Belles_Msg { recharge = 150 };
            belles.list.Add(new BellesAwardInfo { id = 1, recharge = 100 });
            belles.list.Add(new BellesAwardInfo { id = 2, recharge = 300 });
            belles.list.Add(new BellesAwardInfo { id = 3, cost = 200 });
            belles.list.Add(new BellesAwardInfo { id = 4, recharge = 500, cost = 500 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Belles), NetMessageType.GC_Show_Belles, belles.Write);
            Assert.True(panel.leftBoxList[0].openObj.activeSelf);
            Assert.False(panel.leftBoxList[1].openObj.activeSelf);
            Assert.Equal(3, panel.rightBoxList[0].bellesAwardInfo.id);

            // Selecting reached box 0 enables receive. The claim reply names id 1 with the success
            // feedback, which marks the box claimed.
            UICamera.Click(panel.leftBoxList[0].gameObject);
            Assert.True(panel.receiveBtn.isEnabled);
            panel.OnReceiveBtnClick();
            GC_Get_Belles_Award_Msg claimed = new GC_Get_Belles_Award_Msg { feedback = BagDataCenter.FeedBackSuccess, id = 1 };
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_Belles_Award), NetMessageType.GC_Get_Belles_Award, claimed.Write);
            Assert.True(panel.leftBoxList[0].alreadyObj.activeSelf);
        }
        finally
        {
            // The common reward panel is closed too, in the global manager.
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.CommonRewardPanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationChaosBellePanel);
        }
    }

    /// <summary>
    /// Builds one activity row with two rewards, diamonds then silver, so the reward icons read in
    /// that order.
    /// </summary>
    static ActivityItemBean Bean(int id, string progress, int diamonds, int silver)
    {
        ActivityItemBean bean = new ActivityItemBean { activityItemId = id, progress = progress };
        bean.itemRewardList.Add(new RewardData { rewardKind = (int)EItemType.Diamond, rewardCount = diamonds });
        bean.itemRewardList.Add(new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = silver });
        return bean;
    }

    // Job: the survey panel asks for its activity's detail and shows the rewards in its icons.
    [Fact]
    public void TheSurveyShowsTheRewardsOfItsActivity()
    {
        ServerReplies.Start();
        OperationActivityDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        try
        {
            PushActivity(41, ActivityType.SURVEY);
            SurveyPanel panel = FeatureHeroTests.Open<SurveyPanel>(UIPanelDefine.SurveyPanel);
            GC_Show_ActivityDetail_Msg detail = new GC_Show_ActivityDetail_Msg { activityId = 41, endTime = 1800000000000L };
            // Row 4101 has no progress. Its 20 diamonds and 2000 silver fill the first two active
            // icons.
            detail.activityItemBeanList.Add(Bean(4101, "", 20, 2000));
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ActivityDetail), NetMessageType.GC_Show_ActivityDetail, detail.Write);
            // Only active icons are read, so unused icons do not count.
            Assert.Equal(new[] { "20", "2000" }, System.Array.ConvertAll(System.Array.FindAll(panel.rewardsIcon, i => i.gameObject.activeSelf), i => i.lblNumber.text));
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.SurveyPanel, true);
            OperationActivityDataCenter.RemoveAllData();
        }
    }

    // Job: the power and level rankings list the ranking they asked for; a row whose rank has a
    // reward range in the activity's detail shows those rewards; a reached power milestone shows
    // its chest.
    [Fact]
    public void TheRankingRowsShowTheRewardsOfTheirRank()
    {
        ServerReplies.Start();
        OperationActivityDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        try
        {
            PushActivity(51, ActivityType.RANK_POWER);
            // Open shows the power ranking panel before the ranking and detail replies arrive.
            PowerRankPanel panel = FeatureHeroTests.Open<PowerRankPanel>(UIPanelDefine.PowerRankPanel);
            AnswerRankingAndRewards(ERankingType.PowerRanking, 51);
            PowerRankItemDetail first = panel.rankGrid.itemObjList[0].GetComponent<PowerRankItemDetail>();
            // Rank 1 shows its row's rewards, 100 diamonds and 1000 silver.
            Assert.Equal(new[] { "100", "1000" }, first.rewardsIcon.ConvertAll(i => i.lblNumber.text).ToArray());
            // Rank 2 has no reward row, so its icon list is empty.
            Assert.Empty(panel.rankGrid.itemObjList[1].GetComponent<PowerRankItemDetail>().rewardsIcon);
            // The reached milestone's chest stands on the bar, ready to claim; the spare one hides.
            Assert.Equal("100", panel.taskBoxList[0].numLabel.text);
            Assert.True(panel.taskBoxList[0].readyEffect.gameObject.activeSelf);
            Assert.False(panel.taskBoxList[1].gameObject.activeSelf);
            // The power panel is closed before the level ranking opens; finally closes both again.
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.PowerRankPanel, true);

            PushActivity(52, ActivityType.RANK_LEVEL);
            LevelRankPanel level = FeatureHeroTests.Open<LevelRankPanel>(UIPanelDefine.LevelRankPanel);
            AnswerRankingAndRewards(ERankingType.LevelRanking, 52);
            LevelRankItemDetail top = level.rankGrid.itemObjList[0].GetComponent<LevelRankItemDetail>();
            Assert.Equal(new[] { "100", "1000" }, top.rewardsIcon.ConvertAll(i => i.lblNumber.text).ToArray());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.PowerRankPanel, true);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.LevelRankPanel, true);
            OperationActivityDataCenter.RemoveAllData();
        }
    }

    // Job: the money tips' collect-coins button opens the worship panel, which asks for its data;
    // the replies show the worships used and left and the ballots newest first, and its worship
    // button worships and shows the gold it gave.
    [Fact]
    public void TheWorshipPanelShowsItsRepliesAndItsButtonWorships()
    {
        ServerReplies.Start();
        // The role is loaded at level 30, and the load reply below opens Impress, round-tripped
        // through DataCenterTests.Received.
        FeatureTaskTests.LoadRole(30);
        GC_Load_OpenFunction_Msg open = new GC_Load_OpenFunction_Msg();
        open.openFunctionList.Add(new OpenFunctionBean { openFunctionId = (int)EmFunction.Impress });
        RoleDataCenter.OnOpenedFunctionDataReceived(DataCenterTests.Received(open, (m, w) => m.Write(w), (m, r) => m.Read(r)));
        // VIP privilege row 1 allows 5 worships.
        ServerReplies.Table<VipPrivilegeTemplateVODataCenter>(new VipPrivilegeTemplateVO { ID = 1, impress = 5 });
        try
        {
            UIMoneyTipsPanel.ShowPanel(ENoticType.CoinLess, 0, false);
            // The tips panel is held by the global manager, under the path
            // Global/UIMoneyTipsPanel.
            UIMoneyTipsPanel tips = (UIMoneyTipsPanel)UIPanelManagerGlobal.instance.TryGetPanel("Global/UIMoneyTipsPanel");
            UICamera.Click(tips.okButton.gameObject);
            ImpressPanel panel = (ImpressPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ImpressPanel);
            Assert.True(panel.isUIActive);
            // It asks for the ranks too (their reply carries nothing the panel shows).
            ServerReplies.Sent(NetMessageType.CG_Show_Ranks);

            // 2 of the 5 worships are used, so 3 are shown as left.
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Worship), NetMessageType.GC_Show_Worship,
                new GC_Show_Worship_Msg { feedback = 1000, useWorship = 2, canBallot = 1 }.Write);
            GC_Show_Ballot_Msg ballots = new GC_Show_Ballot_Msg { feedback = 1000, canBallot = 1 };
            // Of the two ballots the later one, at lv 20, is listed first.
            ballots.BallotsList.Add(new BallotBean { time = 1700000000000L, lv = 10 });
            ballots.BallotsList.Add(new BallotBean { time = 1700000600000L, lv = 20 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Ballot), NetMessageType.GC_Show_Ballot, ballots.Write);
            Assert.Equal("2", panel.lblUseWorship.text);
            Assert.Equal("3", panel.lblLeftWorship.text);
            Assert.True(panel.btnBallot.isEnabled);
            Assert.Equal(new[] { "20", "10" }, panel.ballotGrid.itemObjList.ConvertAll(o => o.GetComponent<ImpressBallotItem>().lblLv.text).ToArray());

            // btnWorship is found by name under the panel.
            UICamera.Click(panel.transform.Find("btnWorship").gameObject);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Worship), NetMessageType.GC_Worship,
                new GC_Worship_Msg { feedback = 1000, goldCount = 800 }.Write);
            // One worship moves used from 2 to 3 and left from 3 to 2, and the reply's 800 gold is
            // shown.
            Assert.Equal("800", panel.lblWorshipGold.text);
            Assert.Equal("3", panel.lblUseWorship.text);
            Assert.Equal("2", panel.lblLeftWorship.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ImpressPanel, true);
            ServerReplies.Table<VipPrivilegeTemplateVODataCenter>();
        }
    }

    // Job: the stage gift button opens its panel, which asks for the gifts; the reply shows them in
    // order, bought before the one on sale, with the activity's start and end, and the buy button
    // buys the one on sale through its charge.
    [Fact]
    public void TheStageGiftPanelShowsTheGiftsAndBuysTheOneOnSale()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        ServerReplies.Table<ChargeStatusTemplateVODataCenter>(new ChargeStatusTemplateVO { ID = 31 });
        ServerReplies.Table<ChargeTemplateVODataCenter>(new ChargeTemplateVO { ID = 31, statusID = 31, platform = DownloadManager.AppId });
        try
        {
            // Opening the panel sends the gift request, whose body starts with 1.
            UIOperationSecondsKillPanel panel = (UIOperationSecondsKillPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.OperationSecondsKillPanel, new object[0]);
            Assert.Equal(1, ServerReplies.Body(NetMessageType.CG_Show_SeckillGift).readInt());
            // activityItemId 2 puts gift 2 on sale, so gift 1 is shown bought and gift 3 neither.
            // The buy goes through charge 31.
            GC_Show_SeckillGift_Detail_Msg gifts = new GC_Show_SeckillGift_Detail_Msg { feedback = 1000, startTime = 1700000000000L, endTime = 1700086400000L, charge = 31, activityItemId = 2 };
            gifts.seckillGifList.Add(new SeckillGiftInfo { id = 1 });
            gifts.seckillGifList.Add(new SeckillGiftInfo { id = 2 });
            gifts.seckillGifList.Add(new SeckillGiftInfo { id = 3 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_SeckillGift), NetMessageType.GC_Show_SeckillGift_Detail, gifts.Write);

            List<UIOperationSecondsKillItem> rows = panel.giftGrid.itemObjList.ConvertAll(o => o.GetComponent<UIOperationSecondsKillItem>());
            Assert.Equal(new[] { "1", "2", "3" }, rows.ConvertAll(r => r.lblIndex.text).ToArray());
            Assert.Equal(new[] { true, false, false }, rows.ConvertAll(r => r.boughtMark.activeSelf).ToArray());
            Assert.Equal(new[] { false, true, false }, rows.ConvertAll(r => r.onSaleMark.activeSelf).ToArray());
            // The end label is expected to match MUtils.GetTimeFormat called with the same flags.
            Assert.Equal(MUtils.GetTimeFormat(1700086400000L, true, true, true, true, true, false), panel.lblEndTime.text);

            // Buying through charge 31 opens JuheChoosePanel in the global manager.
            UICamera.Click(panel.btnBuy.gameObject);
            Assert.True(UIPanelManagerGlobal.instance.IsPanelOpen(UIPanelDefine.JuheChoosePanel));
        }
        finally
        {
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.JuheChoosePanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationSecondsKillPanel, true);
            OperationActivityDataCenter.RemoveAllData();
            ServerReplies.Table<ChargeStatusTemplateVODataCenter>();
            ServerReplies.Table<ChargeTemplateVODataCenter>();
        }
    }

    // The ranking reply (ranks 1 and 2), then the activity's detail: rank 1 is rewarded and a
    // milestone is reached.
    static void AnswerRankingAndRewards(ERankingType type, int activityId)
    {
        GC_Show_Rank_Msg rank = new GC_Show_Rank_Msg { rankType = (int)type };
        rank.rankInfoList.Add(new RankInfo { rank = 1, name = "Top", lv = 30, fightPower = 9000 });
        rank.rankInfoList.Add(new RankInfo { rank = 2, name = "Next", lv = 20, fightPower = 8000 });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Rank), NetMessageType.GC_Show_Rank, rank.Write);
        GC_Show_ActivityDetail_Msg detail = new GC_Show_ActivityDetail_Msg { activityId = activityId, endTime = 1800000000000L };
        // The row id is the activity id times 100 plus 1, such as 5101 for activity 51. Per the
        // assertions, its progress 1#1 gives rank 1 alone the 100 diamonds and 1000 silver.
        detail.activityItemBeanList.Add(Bean(activityId * 100 + 1, "1#1", 100, 1000));
        // The milestone row, such as 5102, has rewardState 1, so it is ready to claim, and its
        // chest label is expected to read 100.
        ActivityItemBean milestone = Bean(activityId * 100 + 2, "100:120", 5, 50);
        milestone.rewardState = 1;
        detail.activityItemBeanList.Add(milestone);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ActivityDetail), NetMessageType.GC_Show_ActivityDetail, detail.Write);
    }

    // Job: the hero gift panel's boxes take the gift reply's boxes; a tap on a box shows its rewards.
    [Fact]
    public void ATapOnAHeroGiftBoxShowsItsRewards()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        HeroGiftUIPanel panel = FeatureHeroTests.Open<HeroGiftUIPanel>(UIPanelDefine.HeroGiftUIPanel);
        // There are six boxes: gift n gives 100 × n silver, and lastTime is 60000.
        GC_Show_Hero_Gift_Data_Msg gifts = new GC_Show_Hero_Gift_Data_Msg { lastTime = 60000 };
        for (int id = 1; id <= 6; id++)
        {
            HeroGiftBean gift = new HeroGiftBean { id = id };
            gift.rewardList.Add(new RewardData { rewardId = 1, rewardKind = (int)EItemType.Silver, rewardCount = 100 * id });
            gifts.list.Add(gift);
        }
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Hero_Gift_Data), NetMessageType.GC_Show_Hero_Gift_Data, gifts.Write);
        try
        {
            // Box index 1 holds gift 2, so the award panel shows 200.
            panel.heroGiftBoxCtrlList[1].HeroGiftClick();

            HeroGiftAwardPanel award = (HeroGiftAwardPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.HeroGiftBoxPanel);
            Assert.Equal("200", Assert.Single(award.awardGrid.listAwardCtrl).IconCtrl.lblNumber.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.HeroGiftBoxPanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.HeroGiftUIPanel);
        }
    }
}
