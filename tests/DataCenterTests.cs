/*
 * Each server reply goes through its own Write and Read, is handed to a static data center or GC
 * handler, and the test checks what the screens would read back. Received is the shared path for
 * every round trip, so each test also checks that a message's Write and Read agree field by field.
 * The data centers are static and shared by every test in the Game collection, so several tests
 * first clear them with RemoveAllDatas or reset flags. Tests that read the role load one through
 * LoadedRole first. Template tables are filled in a fixed order: add the data center component to
 * a new GameObject, fill the array from CreateArray, then call Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs: the player's data centers keep what the server's replies hand them and answer the screens
// from that. Each reply is written with its own Write, read back with its own Read (as the network
// layer does) and handed on as the game's handler hands it.
[Collection("Game")]
public class DataCenterTests
{
    /// <summary>
    /// Gives the test the object the game would see after the network. sent is written into a
    /// MsgWriter, its buffer is copied with ToArray, and a fresh T from the new() constraint is
    /// filled by read from that copy. A field that Write skips or Read leaves out comes back at its
    /// default, so an assertion on that field fails here rather than in the game.
    /// </summary>
    internal static T Received<T>(T sent, Action<T, MsgWriter> write, Action<T, MsgReader> read) where T : new()
    {
        MsgWriter writer = new MsgWriter();
        write(sent, writer);
        T got = new T();
        read(got, new MsgReader(writer.ms.ToArray()));
        return got;
    }

    /// <summary>
    /// Builds a loading reply with a fixed role key 4242, name, VIP level 2 and 300 diamonds,
    /// varying only the level and the highest wave. It returns the round-tripped copy, so callers
    /// hand on what the network layer would.
    /// </summary>
    private static GC_Loading_Role_Msg LoadedRole(int lv, int maxWave)
    {
        GC_Loading_Role_Msg msg = new GC_Loading_Role_Msg();
        msg.roleInfoBean.roleKey = 4242;
        msg.roleInfoBean.name = "S3.Hero";
        msg.roleInfoBean.lv = lv;
        msg.roleInfoBean.vipLv = 2;
        msg.roleResBean.diamond = 300;
        msg.roleWarBean.maxWave = maxWave;
        return Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r));
    }

    [Fact]
    public void RoleLoadedFromItsReplyIsWhatTheScreensRead()
    {
        // Clears the role data so the values asserted below can only come from this load, not from
        // a role that another test in the collection left behind.
        RoleDataCenter.RemoveAllDatas();
        RoleDataCenter.SetRoleInfo(LoadedRole(12, 30));

        Assert.Equal(4242, RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        Assert.Equal("S3.Hero", RoleDataCenter.roleInfoData.roleInfoBean.name);
        Assert.Equal(12, RoleDataCenter.GetLevel());
        // diamond is cast to int before the comparison because the expected 300 is an int literal.
        Assert.Equal(300, (int)RoleDataCenter.roleInfoData.roleResBean.diamond);
        Assert.Equal(30, RoleDataCenter.roleInfoData.roleWarBean.maxWave);
    }

    [Fact]
    public void RoleUpdatesFlagALevelUpAndANewlyOpenedWaveOnlyWhenTheyRise()
    {
        RoleDataCenter.RemoveAllDatas();
        RoleDataCenter.SetRoleInfo(LoadedRole(12, 30));

        // An update at the loaded level of 12 is no rise, so the level-up flag stays down.
        GC_Update_Role_Msg same = new GC_Update_Role_Msg();
        same.roleInfoBean.lv = 12;
        RoleDataCenter.UpdataRoleBaseMsg(Received(same, (m, w) => m.Write(w), (m, r) => m.Read(r)));
        Assert.False(RoleDataCenter.isShowLevelUpPanel);

        // 13 is one above the loaded 12, which raises the flag and replaces the level that
        // GetLevel returns.
        GC_Update_Role_Msg up = new GC_Update_Role_Msg();
        up.roleInfoBean.lv = 13;
        RoleDataCenter.UpdataRoleBaseMsg(Received(up, (m, w) => m.Write(w), (m, r) => m.Read(r)));
        Assert.True(RoleDataCenter.isShowLevelUpPanel);
        Assert.Equal(13, RoleDataCenter.GetLevel());

        // maxWave 31 is one past the loaded 30. Only the normal-wave flag is expected to go up;
        // the special-wave flag is expected to stay false.
        GC_Update_RoleWar_Msg war = new GC_Update_RoleWar_Msg();
        war.roleWarBean.maxWave = 31;
        RoleDataCenter.UpdataRoleBattleMsg(Received(war, (m, w) => m.Write(w), (m, r) => m.Read(r)));
        Assert.True(RoleDataCenter.isNewNormalWaveOpened);
        Assert.False(RoleDataCenter.isNewSpecialWaveOpened);
    }

    [Fact]
    public void OpenedFunctionsAreReplacedOnLoadAndAddedToOnUpdate()
    {
        RoleDataCenter.RemoveAllDatas();
        // The load reply opens function 16.
        GC_Load_OpenFunction_Msg load = new GC_Load_OpenFunction_Msg();
        load.openFunctionList.Add(new OpenFunctionBean { openFunctionId = 16 });
        RoleDataCenter.OnOpenedFunctionDataReceived(Received(load, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        GC_Update_OpenFunction_Msg update = new GC_Update_OpenFunction_Msg();
        update.openFunctionList.Add(new OpenFunctionBean { openFunctionId = 42 });
        // The update adds 42 without dropping 16, so both read as opened afterwards.
        RoleDataCenter.OnNewFunctionOpened(Received(update, (m, w) => m.Write(w), (m, r) => m.Read(r)));
        Assert.True(RoleDataCenter.IsFunctionOpened(16));
        Assert.True(RoleDataCenter.IsFunctionOpened(42));

        GC_Load_OpenFunction_Msg reload = new GC_Load_OpenFunction_Msg();
        reload.openFunctionList.Add(new OpenFunctionBean { openFunctionId = 33 });
        // A second load replaces the whole set rather than adding to it, so 16 is no longer opened
        // after it.
        RoleDataCenter.OnOpenedFunctionDataReceived(Received(reload, (m, w) => m.Write(w), (m, r) => m.Read(r)));
        Assert.False(RoleDataCenter.IsFunctionOpened(16));
        Assert.True(RoleDataCenter.IsFunctionOpened(33));
    }

    [Fact]
    public void ServerTimeKeepsRunningFromTheLastTimeReply()
    {
        // This is 10:00 UTC in milliseconds. Under the reply's +08:00 zone the remote hour
        // asserted below is 10 + 8 = 18.
        long serverMs = new DateTimeOffset(2026, 3, 4, 10, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();
        // The countDownTime of 60000 ms is read back unchanged as the uniform refresh countdown.
        GC_System_Time_Msg msg = new GC_System_Time_Msg { time = serverMs, countDownTime = 60000, timeZone = "GMT+08:00" };
        SystemDataCenter.ServerTime(Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        // GetServerTime keeps running from the reply's time, so it can only be at or after
        // serverMs. The 5000 ms bound leaves room for a slow test run.
        long now = SystemDataCenter.GetServerTime();
        Assert.InRange(now - serverMs, 0, 5000);
        // receiveSerTimeMsgSerTime keeps the raw time of the last reply, with no elapsed time
        // added.
        Assert.Equal(serverMs, SystemDataCenter.receiveSerTimeMsgSerTime);
        Assert.Equal(60000, SystemDataCenter.GetServerUniformRefreshCountDown());
        // The server's own wall clock is eight hours ahead of UTC here.
        Assert.Equal(18, SystemDataCenter.GetRemoteServerDateTime().Hour);
    }

    [Fact]
    public void ANewServerDayIsFlaggedOnlyWhenTheDateMovesOn()
    {
        // 15:00 UTC. With a +00:00 zone the server date is the UTC date. These replies are handed
        // over directly, without a round trip.
        DateTimeOffset day = new DateTimeOffset(2026, 3, 4, 15, 0, 0, TimeSpan.Zero);
        // This first reply may itself count as a new day against whatever time an earlier test
        // left, so nothing is asserted after it.
        SystemDataCenter.ServerTime(new GC_System_Time_Msg { time = day.ToUnixTimeMilliseconds(), timeZone = "GMT+00:00" });
        // 16:00 falls on the same date as the previous reply, so no new day is flagged.
        SystemDataCenter.ServerTime(new GC_System_Time_Msg { time = day.AddHours(1).ToUnixTimeMilliseconds(), timeZone = "GMT+00:00" });
        Assert.False(SystemDataCenter.newDay);
        // 15:00 + 10 h is 01:00 on the next date. The date has moved, so newDay is set.
        SystemDataCenter.ServerTime(new GC_System_Time_Msg { time = day.AddHours(10).ToUnixTimeMilliseconds(), timeZone = "GMT+00:00" });
        Assert.True(SystemDataCenter.newDay);
    }

    [Fact]
    public void ChatLinesAreFiledByChannelNewestLast()
    {
        // The chat lists are cleared so that the counts and the last entries below come only from
        // these three lines.
        SystemDataCenter.RemoveAllDatas();
        // The lines go in this order: two world lines (msgtype 0), the second carrying giftKey 77,
        // then one club line (msgtype 1).
        foreach (WorldOut line in new[] {
            new WorldOut { msgtype = 0, content = "hi" },
            new WorldOut { msgtype = 0, content = "packet", giftKey = 77 },
            new WorldOut { msgtype = 1, content = "club" } })
        {
            GC_WorldOut_Content_Msg msg = new GC_WorldOut_Content_Msg { worldOut = line };
            SystemDataCenter.WorldOutContent(Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)));
        }

        // Both msgtype 0 lines stay in the world list in arrival order, the red-packet line
        // included.
        Assert.Equal(new[] { "hi", "packet" }, SystemDataCenter.worldChatList.ConvertAll(w => w.content));
        // The line that has a giftKey is also filed in redPacketList.
        Assert.Equal(77, SystemDataCenter.redPacketList[0].giftKey);
        // The newest entry is last, so the club line sent last must sit at the end of the club
        // list.
        Assert.Equal("club", SystemDataCenter.clubChatList[SystemDataCenter.clubChatList.Count - 1].content);
        Assert.True(SystemDataCenter.hasNewClubMsg);
    }

    /// <summary>
    /// Fills the PvP shop table with two rows. Row 501 is a gold-shop normal item 9001 costing 10,
    /// with a rising price of 5 more every 2 purchases and 3 purchases allowed. Row 601 is a gift
    /// row for VIP level 2. Each call adds a new component on a new GameObject, fills the array
    /// that CreateArray hands back, then calls Init.
    /// </summary>
    private static void FillShopTable()
    {
        PvPshopTemplateVODataCenter table = new GameObject("PvPshopTemplateVODataCenter").AddComponent<PvPshopTemplateVODataCenter>();
        object[] rows = table.CreateArray(2);
        rows[0] = new PvPshopTemplateVO { ID = 501, shopType = (int)EmShopType.Gold, itemType = (int)EItemType.NormalItem, itemID = 9001, price = 10, isIncreasing = 1, increasingParameter = 2, increasingPrice = 5, shopModel = 3, purchaseQuantity = 3 };
        rows[1] = new PvPshopTemplateVO { ID = 601, shopType = (int)EmShopType.Gift, vip = 2, price = 100, shopModel = 2, purchaseQuantity = 1 };
        table.Init();
    }

    [Fact]
    public void ShopListFromTheMallReplyAndAPurchaseThroughTheMallHandler()
    {
        RoleDataCenter.SetRoleInfo(LoadedRole(12, 30));
        FillShopTable();
        GC_Show_Mall_List_Msg list = new GC_Show_Mall_List_Msg();
        // Gold row 501 has already been bought once; gift row 601 has no buy count.
        list.mallInfoList.Add(new MallInfo { shopId = 501, mallType = (int)EmShopType.Gold, buyCount = 1 });
        list.mallInfoList.Add(new MallInfo { shopId = 601, mallType = (int)EmShopType.Gift });
        // The list goes through the mall handler, as the game hands it, rather than to the shop
        // data center directly.
        MallGCHandler.GC_Show_Mall_List(Received(list, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        ShopData gold = ShopDataCenter.goldShopList[0];
        Assert.Equal(501, gold.id);
        // num is what is left to buy: purchaseQuantity 3 minus buyCount 1 gives 2.
        Assert.Equal(2, gold.num);
        // QuickShopBuyInfo finds by item type and id 9001 the same ShopData object held in
        // goldShopList.
        Assert.Same(gold, ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, 9001));
        // VIP level 2 picks gift row 601, the row whose template carries vip 2.
        Assert.Equal(601, ShopDataCenter.FindShopDataByVipLv(2).id);

        object[] passedOn = null;
        // Registers a callback for SHOP_BUY. The purchase handler is expected to pass the buy
        // reply as its first parameter.
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, paras => passedOn = paras);
        GC_Buy_Mall_Msg buy = new GC_Buy_Mall_Msg();
        // buyCount 3 reaches the row's purchaseQuantity of 3, so 3 − 3 = 0 is left to buy.
        buy.mallInfo = new MallInfo { shopId = 501, mallType = (int)EmShopType.Gold, buyCount = 3 };
        MallGCHandler.GC_Buy_Mall(Received(buy, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        Assert.Equal(0, ShopDataCenter.goldShopList[0].num);
        Assert.Equal(3, ((GC_Buy_Mall_Msg)passedOn[0]).mallInfo.buyCount);
    }

    [Fact]
    public void ARisingPriceStepsUpEveryIncreasingParameterPurchases()
    {
        RoleDataCenter.SetRoleInfo(LoadedRole(12, 30));
        FillShopTable();
        // Pairs template row 501 with a mall entry already bought once, so the next purchase
        // counted is the second.
        ShopData data = new ShopData(PvPshopTemplateVODataCenter.GetTemplateVO(501), new MallInfo { shopId = 501, buyCount = 1 });
        // Purchases 2, 3 and 4 cost 10, 15 and 15.
        Assert.Equal(40, data.GetPrice(3));
        // With the discount switched on at 50, one more purchase at 10 costs half of it, which is
        // 5.
        data.mallInfo.isDiscount = 1;
        data.mallInfo.discount = 50;
        Assert.Equal(5, data.GetPrice(1));
    }

    [Fact]
    public void CompetitionStatusFromItsReplyCountsDown()
    {
        GC_Get_ContestStatus_Msg msg = new GC_Get_ContestStatus_Msg
        {
            status = (int)EmCompetitionStatus.CONTEST_STATUS_SIGNUP, stage = 1, round = 2, countDownTime = 90000
        };
        // The status reply is round-tripped and handed to the competition data center.
        CompetitionDataCenter.ReceiveStatusData(Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        Assert.Equal(EmCompetitionStatus.CONTEST_STATUS_SIGNUP, CompetitionDataCenter.Status);
        Assert.Equal(2, CompetitionDataCenter.RoundNum);
        // The 90000 ms countdown runs from the reply's arrival. The 5000 ms margin below it allows
        // for the time the test takes.
        Assert.InRange(CompetitionDataCenter.GetCountDownTime(), 85000, 90000);
    }

    [Fact]
    public void BetsOnOneRoleAddUpPerCurrencyAndOnlyConfirmedOnesCount()
    {
        // The list's bettingCount of 3 is the value expected to remain after the betting reply
        // below.
        GC_Get_SignupRoleList_Msg list = new GC_Get_SignupRoleList_Msg { bettingCount = 3 };
        ContestRoleInfo role = new ContestRoleInfo { roleKey = 9 };
        // Role 9 gets two bets of type 2 and one of type 1, each with a count of 1. Role 8's bet
        // of 4 with type 1 must not leak into role 9's sums.
        role.betting.Add(new ContestBetting { bettingUid = 9, bettype = 2, bettingCount = 1 });
        role.betting.Add(new ContestBetting { bettingUid = 9, bettype = 2, bettingCount = 1 });
        role.betting.Add(new ContestBetting { bettingUid = 9, bettype = 1, bettingCount = 1 });
        ContestRoleInfo other = new ContestRoleInfo { roleKey = 8 };
        other.betting.Add(new ContestBetting { bettingUid = 8, bettype = 1, bettingCount = 4 });
        list.signupRoleInfo.Add(other);
        list.signupRoleInfo.Add(role);
        // The list and the betting reply are handed over directly, without a round trip.
        CompetitionDataCenter.ReceiveBettingList(list);
        // feedback 1 is not taken as a confirmed bet: bettingCount stays 3, BetRoleSuccess stays
        // false, and this bet's 5 is not added to role 9.
        CompetitionDataCenter.ReceiveBettingState(new GC_Contest_Betting_Msg { feedback = 1, bettingCount = 9, betting = new ContestBetting { bettingUid = 9, bettype = 1, bettingCount = 5 } });

        // Sums role 9's bets per type. Type 2 gives 1 + 1 = 2 as diamond, and type 1 gives 1 as
        // coin.
        CompetitionDataCenter.GetMyBetOnOneRole(9, out int diamond, out int coin);
        Assert.Equal(2, diamond);
        Assert.Equal(1, coin);
        Assert.Equal(3, CompetitionDataCenter.bettingCount);
        Assert.False(CompetitionDataCenter.BetRoleSuccess);
    }

    [Fact]
    public void IdleRewardsFromTheHookReplyAndTheStoreFillsUpToFull()
    {
        // One constants row with idleTime 3600000 ms makes the store fill in one hour.
        constantTemplateVODataCenter consts = new GameObject("constantTemplateVODataCenter").AddComponent<constantTemplateVODataCenter>();
        consts.CreateArray(1)[0] = new constantTemplateVO { id = 1, idleTime = 3600000 };
        consts.Init();
        // Server time is set first so that beginTime below can be given relative to it.
        SystemDataCenter.ServerTime(new GC_System_Time_Msg { time = 10000000000, timeZone = string.Empty });

        // Idling began 1800000 ms (30 minutes) before server time, and 30 of 60 minutes is 0.5
        // full.
        GC_On_Hook_Info_Msg msg = new GC_On_Hook_Info_Msg { waveId = 1203, beginTime = 10000000000 - 1800000 };
        msg.res.Add(new RewardData { rewardId = 1, rewardKind = 2, rewardCount = 500 });
        HangUpDataCenter.Refresh(Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        Assert.Equal(1203, HangUpDataCenter.getInstance().waveId);
        Assert.Equal(500, HangUpDataCenter.getInstance().awardRes[0].rewardCount);
        // The 0.51 upper bound allows for the time the test takes after the reply.
        Assert.InRange(HangUpDataCenter.CurrentPercent, 0.5f, 0.51f);

        // Two hours back is past the one-hour store, so the percent stops at exactly 1. The same
        // msg is reused without another round trip.
        msg.beginTime = 10000000000 - 7200000;
        HangUpDataCenter.Refresh(msg);
        Assert.Equal(1f, HangUpDataCenter.CurrentPercent);
    }

    [Fact]
    public void DailyInstanceAttemptsAreKeptPerKind()
    {
        // customsId 3 has 2 fights and 1 buy left, and wave 900301 has a count of 4.
        GC_WarDaily_ChallengeTimes_Msg msg = new GC_WarDaily_ChallengeTimes_Msg();
        msg.SubCustoms = new SubCustomsCountData { customsId = 3, surplusFightCount = 2, surplusBuyCount = 1 };
        msg.WaveInfoList.Add(new WarDailyPvp { waveId = 900301, Count = 4 });
        GC_WarDaily_ChallengeTimes_Msg got = Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r));
        // The same received reply feeds both stores, the challenge times and the wave list.
        DailyInstanceDataCenter.ReceiveChallegeTimes(got);
        DailyInstanceDataCenter.ReceiveWarDailyWaveInfoList(got);

        Assert.Equal(2, DailyInstanceDataCenter.GetSubCustomsCountData(3).surplusFightCount);
        // customsId 5 was never sent, yet a record comes back with 0 fights left rather than null.
        Assert.Equal(0, DailyInstanceDataCenter.GetSubCustomsCountData(5).surplusFightCount);
        Assert.Equal(4, DailyInstanceDataCenter.GetWarDailyWaveInfo(900301).Count);

        GC_Update_WarDailyPvp_Msg update = new GC_Update_WarDailyPvp_Msg();
        // The update replaces the count of the already stored wave 900301, from 4 to 5.
        update.WaveInfoList = new WarDailyPvp { waveId = 900301, Count = 5 };
        DailyInstanceDataCenter.UpdateWarDailyWaveInfoList(update);
        Assert.Equal(5, DailyInstanceDataCenter.GetWarDailyWaveInfo(900301).Count);
    }

    [Fact]
    public void TasksFromTheListReplyArePairedWithTheirRows()
    {
        // Only task 70 has a template row, and that row has gotoID 3.
        TaskTemplateVODataCenter table = new GameObject("TaskTemplateVODataCenter").AddComponent<TaskTemplateVODataCenter>();
        table.CreateArray(1)[0] = new TaskTemplateVO { taskID = 70, gotoID = 3 };
        table.Init();

        GC_Task_AllTaskList_Msg msg = new GC_Task_AllTaskList_Msg();
        msg.taskInfos_DatasList.Add(new TaskInfoData { taskId = 70, progress = 2 });
        // Task 71 has no template row.
        msg.taskInfos_DatasList.Add(new TaskInfoData { taskId = 71 });
        TaskDataCenter.SetTaskList(Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)).taskInfos_DatasList);

        List<UITaskInfoData> tasks = TaskDataCenter.GetAllTaskList();
        // Only a task with a row is paired, so 71 is dropped. The pair keeps the server's progress
        // of 2 and the row's gotoID of 3.
        Assert.Single(tasks);
        Assert.Equal(2, tasks[0].serverData.progress);
        Assert.Equal(3, tasks[0].templetaData.gotoID);
    }

    [Fact]
    public void StrengthComesBackOnePointPerRecoverTimeUpToTheLevelCap()
    {
        constantTemplateVODataCenter consts = new GameObject("constantTemplateVODataCenter").AddComponent<constantTemplateVODataCenter>();
        // Both physical and energy come back one point per 60000 ms.
        consts.CreateArray(1)[0] = new constantTemplateVO { id = 1, physicalRecoverTime = 60000, energyRecoverTime = 60000 };
        consts.Init();
        PlayerExpTemplateVODataCenter exp = new GameObject("PlayerExpTemplateVODataCenter").AddComponent<PlayerExpTemplateVODataCenter>();
        // At level 12 the caps are physical 100 and energy 20.
        exp.CreateArray(1)[0] = new PlayerExpTemplateVO { lv = 12, physical = 100, energy = 20 };
        exp.Init();
        // The role's level of 12 selects the PlayerExp row above.
        RoleDataCenter.SetRoleInfo(LoadedRole(12, 30));

        SystemDataCenter.ServerTime(new GC_System_Time_Msg { time = 20000000000, timeZone = string.Empty });
        GC_Show_Physical_Msg msg = new GC_Show_Physical_Msg();
        // physical 97 is 3 below its cap of 100, while energy 25 is already above its cap of 20.
        msg.physicalInfo = new PhysicalInfo { physical = 97, energy = 25 };
        RoleDataCenter.UpdateRoleStrengthEnergyInfo(Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)).physicalInfo);

        // 150000 ms later is 2.5 recover times, which gives 2 whole points: 97 + 2 = 99.
        SystemDataCenter.ServerTime(new GC_System_Time_Msg { time = 20000000000 + 150000, timeZone = string.Empty });
        RoleDataCenter.UpdateStrengthEnergy();
        Assert.Equal(99, RoleDataCenter.strengthEnergyInfo.physical);
        // Energy above its cap stays as the server gave it.
        Assert.Equal(25, RoleDataCenter.strengthEnergyInfo.energy);

        // 900000 ms is 15 recover times, far more than the points missing, so physical stops at
        // the cap of 100.
        SystemDataCenter.ServerTime(new GC_System_Time_Msg { time = 20000000000 + 900000, timeZone = string.Empty });
        RoleDataCenter.UpdateStrengthEnergy();
        Assert.Equal(100, RoleDataCenter.strengthEnergyInfo.physical);
    }

    // Job (ClimbGCHandler.GC_Climb_Info): the tower climb reply's extra attributes come off the wire
    // as beans, and the values of one attribute type are added into its first entry, the later
    // ones marked -1.
    [Fact]
    public void ClimbReplyAddsAttributesOfOneTypeIntoTheFirst()
    {
        // Two type-2 entries, 10 and 30, sit on either side of one type-5 entry.
        GC_Climb_Info_Msg sent = new GC_Climb_Info_Msg();
        sent.addAttList.Add(new AddAtt { atttype = 2, attvalue = 10 });
        sent.addAttList.Add(new AddAtt { atttype = 5, attvalue = 7 });
        sent.addAttList.Add(new AddAtt { atttype = 2, attvalue = 30 });
        ClimbGCHandler.GC_Climb_Info(Received(sent, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        List<AddAtt> atts = InfiniteTowerDataCenter.climbInfo.addAttList;
        // The first type-2 entry takes 10 + 30 = 40. The third keeps its 30, but its type becomes
        // -1. Type 5 stays at 7.
        Assert.Equal(new[] { 2, 5, -1 }, atts.ConvertAll(a => a.atttype));
        Assert.Equal(new[] { 40, 7, 30 }, atts.ConvertAll(a => a.attvalue));
    }

    // Rule (InfiniteTowerDataCenter.OnClimbExpandInfoReceived): the mysterious floor counts as new
    // when its status turns to 1, stays new while it is 1, and stops once the player has opened it.
    [Fact]
    public void MysteriousFloorIsNewFromItsOpeningUntilOpened()
    {
        // These flags are static. They are cleared here and again in finally so that neither this
        // test nor the next one starts from another test's state.
        InfiniteTowerDataCenter.isMysteriousFloorOpened = false;
        InfiniteTowerDataCenter.isMysteriousFloorNewOpen = false;
        GC_Climb_ExpandInfo_Msg closed = new GC_Climb_ExpandInfo_Msg { hiddenpassstatus = 0 };
        GC_Climb_ExpandInfo_Msg open = new GC_Climb_ExpandInfo_Msg { hiddenpassstatus = 1 };
        try
        {
            ClimbGCHandler.GC_Climb_ExpandInfo(Received(closed, (m, w) => m.Write(w), (m, r) => m.Read(r)));
            Assert.False(InfiniteTowerDataCenter.isMysteriousFloorNewOpen);
            ClimbGCHandler.GC_Climb_ExpandInfo(Received(open, (m, w) => m.Write(w), (m, r) => m.Read(r)));
            Assert.True(InfiniteTowerDataCenter.isMysteriousFloorNewOpen);
            // The same open reply is sent again, without a round trip, and the flag stays up.
            ClimbGCHandler.GC_Climb_ExpandInfo(open);
            Assert.True(InfiniteTowerDataCenter.isMysteriousFloorNewOpen);

            // Marks the floor as opened by the player, so the next open reply clears the new flag.
            InfiniteTowerDataCenter.isMysteriousFloorOpened = true;
            ClimbGCHandler.GC_Climb_ExpandInfo(open);
            Assert.False(InfiniteTowerDataCenter.isMysteriousFloorNewOpen);
        }
        finally
        {
            InfiniteTowerDataCenter.isMysteriousFloorOpened = false;
            InfiniteTowerDataCenter.isMysteriousFloorNewOpen = false;
        }
    }
}
