/*
 * Exercises the club features end to end. Each fact seeds design tables with ServerReplies.Table
 * and triggers a request, either by a CG message call, a panel button handler or a club building
 * tap through LevelManagerClub. It reads what went out with ServerReplies.Sent or Body, answers
 * with a written GC message, and asserts on the data center and the panel that opened. Data
 * centers, static tables and the two panel managers keep their state between facts in the "Game"
 * collection. So each fact clears what it will read, and most restore panels, tables and scene
 * objects in a finally block.
 */
using Xunit;

// Club jobs (club, club war, contribution, dice, notice): the request goes out through its CG
// message, the server's reply comes back through NetService to its handler, fills the club data,
// and the panel opened through the panel manager shows it.
[Collection("Game")]
public class FeatureClubTests
{
    // A player with no club asks for its club (the task and material links do) and gets the club
    // list page by page; a typed name is searched for.
    [Fact]
    public void PlayerWithNoClubGetsTheAddPanelWithTheClubListPage()
    {
        ServerReplies.Start();
        // clubId 0 loads the role without a club, which is the case the add panel serves.
        FeatureTaskTests.LoadRole(40, clubId: 0);
        ClubDataCenter.RemoveAllData();
        // An add panel an earlier fact left open is closed first, so its grid rows cannot leak
        // into this fact's counts.
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubAddUIPanel, true);
        ClubAddUIPanel panel = (ClubAddUIPanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.ClubAddUIPanel);

        ClubCGMessage.CG_Get_Club_Id();
        GC_Get_Club_Id_Msg id = new GC_Get_Club_Id_Msg { clubId = 0 };
        // The reply's clubId of 0 is what leads the client on to ask for the club list. Sent on
        // the list request below would throw if that request had not gone out.
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_Club_Id), NetMessageType.GC_Get_Club_Id, id.Write);
        GC_Club_List_Info_Msg page = new GC_Club_List_Info_Msg { page = 1 };
        // The page arrives with Beta first, but showClubInfoLst is expected to come back with
        // Alpha first. So the data center reorders the page rather than keeping the server's
        // order.
        page.clubList.Add(new ClubInfoBean { id = 8, rank = 2, clubName = "Beta", lv = 3 });
        page.clubList.Add(new ClubInfoBean { id = 7, rank = 1, clubName = "Alpha", lv = 5 });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_Club_List), NetMessageType.GC_Club_List_Info, page.Write);

        Assert.Equal(new[] { "Alpha", "Beta" }, ClubDataCenter.showClubInfoLst.ConvertAll(c => c.clubName));
        Assert.True(panel.isUIActive);
        Assert.Equal(2, panel.allClubGrid.itemObjList.Count);
        // itemInfoList keeps each row's bound data in mDataBase. The first row is checked by its
        // data, not by a drawn label.
        Assert.Equal("Alpha", ((ClubInfoBean)panel.allClubGrid.itemInfoList[0].mDataBase).clubName);
        Assert.True(panel.allClubObjLst.activeSelf);

        // A typed name (the search field's label shows it) is searched for.
        try
        {
            panel.inputSearchTxt.value = "Al";
            panel.OnBtnSearchClubClicked();
            // readUTF takes the first field of the search body, which is the text typed into the
            // field.
            Assert.Equal("Al", ServerReplies.Body(NetMessageType.CG_Search_Club).readUTF());
        }
        finally
        {
            // Clearing the field keeps "Al" from reaching a later fact that gets this same panel
            // back from the manager.
            panel.inputSearchTxt.value = "";
        }
    }

    // The create button asks for a proposed name; the create panel shows it, asks for another on
    // refresh, refuses an emptied name and creates the club with the name typed over it.
    [Fact]
    public void CreatePanelShowsTheProposedNameAndCreatesTheClubWithTheTypedOne()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, clubId: 0);
        ServerReplies.Table<ClubConstantTemplateVODataCenter>(new ClubConstantTemplateVO { clubConstID = 1, createLv = 30 });
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubCreateUIPanel, true);
        // The log panel lives on the global manager and is closed first. Otherwise the final
        // assert, that the create reply opened it, would pass on a panel left open earlier.
        UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.UILogPanel, true);

        ((ClubAddUIPanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.ClubAddUIPanel)).OnBtnCreatClubClicked();
        GC_ReFresh_Club_Name_Msg proposed = new GC_ReFresh_Club_Name_Msg { clubName = "Dawn", clubFlag = 3 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_ReFresh_Club_Name), NetMessageType.GC_ReFresh_Club_Name, proposed.Write);
        // TryGetPanel fetches the create panel that the proposed-name reply opened. It is not
        // opened by hand here.
        ClubCreateUIPanel panel = (ClubCreateUIPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubCreateUIPanel);
        Assert.True(panel.isUIActive);
        Assert.Equal("Dawn", panel.nameLabel.text);

        panel.OnRefreshNameBtnClick();
        GC_ReFresh_Club_Name_Msg other = new GC_ReFresh_Club_Name_Msg { clubName = "Dusk", clubFlag = 5 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_ReFresh_Club_Name), NetMessageType.GC_ReFresh_Club_Name, other.Write);
        // After a refresh the new name goes into the editable input, and the flag number is shown
        // as text: clubFlag 5 becomes "5".
        Assert.Equal("Dusk", panel.nameInput.value);
        Assert.Equal("5", panel.flagLabel.text);

        panel.nameInput.value = "";
        panel.OnCreateBtnClick();
        // Sent throws InvalidOperationException when no message of that type went out. This line
        // therefore proves that the emptied name sent nothing.
        Assert.Throws<System.InvalidOperationException>(() => ServerReplies.Sent(NetMessageType.CG_Create_Club));

        panel.nameInput.value = "Mine";
        panel.OnCreateBtnClick();
        MsgReader create = ServerReplies.Body(NetMessageType.CG_Create_Club);
        Assert.Equal("Mine", create.readUTF());
        // The flag sent is the one from the latest proposal, 5 from "Dusk", not 3 from "Dawn". The
        // typed name replaces only the name.
        Assert.Equal(5, create.readInt());
        GC_Create_Club_Msg created = new GC_Create_Club_Msg { clubId = 9 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Create_Club), NetMessageType.GC_Create_Club, created.Write);
        // The create reply's success shows up on the global manager's log panel, separate from the
        // local manager that holds club panels.
        Assert.True(UIPanelManagerGlobal.instance.IsPanelOpen(UIPanelDefine.UILogPanel));
    }

    // The war info asked for on entering the club; a running war (status 2) opens the main war
    // panel from the club war building, showing the two clubs, the player's own on the left, and
    // the round's stage; its match query shows the bracket and the last champion.
    [Fact]
    public void ClubWarInfoReplyPutsTheOwnClubLeftAndThePanelShowsTheStage()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, clubId: 5);
        ClubDataCenter.RemoveAllData();
        ClubWarDataCenter.RemoveAllData();
        // clubInfo is set after RemoveAllData, with id 5 matching the role's clubId and one of the
        // war groups. That lets the reply's club 5 be recognised as the player's own.
        ClubDataCenter.clubInfo = new MyClubInfoBean { id = 5, lv = 3 };
        // Level rows give the member cap: the club's level 3 row has clubNum 30, which becomes the
        // "/30" in "12/30".
        ServerReplies.Table<ClubTemplateVODataCenter>(new ClubTemplateVO { clubLevel = 3, clubNum = 30 }, new ClubTemplateVO { clubLevel = 4, clubNum = 40 });
        ServerReplies.Table<ClubFunctionTemplateVODataCenter>(new ClubFunctionTemplateVO { functionID = (int)EmClubFunctionID.Fight, openLv = 2 });
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubWarMainPanel, true);

        ClubfightCGMessage.CG_Show_Club_Fight_Info((int)ClubWarInfoType.WarInfomation, true);
        GC_Show_Club_Fight_Info_Msg info = new GC_Show_Club_Fight_Info_Msg { round = 2, clubFightStatus = 2, roundStatus = 1 };
        info.groupClubInfo.Add(new ClubFightGroupClubInfo { clubId = 9, clubName = "Rivals", lv = 4, memberNum = 20 });
        // "Ours" is the second group in the reply, yet the panel must put it in myClubNameCtrl.
        // Left and right follow the club id, not the list order.
        info.groupClubInfo.Add(new ClubFightGroupClubInfo { clubId = 5, clubName = "Ours", lv = 3, memberNum = 12 });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Club_Fight_Info), NetMessageType.GC_Show_Club_Fight_Info, info.Write);

        Assert.True(ClubWarDataCenter.IsMyClubInMatch());
        // The club scene manager and a building are built by hand. A press with true followed by a
        // click is the sequence the scene uses to act on the building's buldingName.
        LevelManagerClub club = new UnityEngine.GameObject("LevelManagerClub").AddComponent<LevelManagerClub>();
        IrregularObject building = new UnityEngine.GameObject("ClubWar").AddComponent<IrregularObject>();
        building.buldingName = EmBuildingName.ClubWar;
        building.functionID = (int)EmClubFunctionID.Fight;
        try
        {
            club.OnBuildingPress(building, true);
            club.OnBuildingClick();
            ClubWarMainPanel panel = (ClubWarMainPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubWarMainPanel);
            Assert.True(panel != null && panel.isUIActive);
            Assert.Equal("Ours", panel.myClubNameCtrl.nameLabel.text);
            Assert.Equal("12/30", panel.myClubNameCtrl.memberNumberLabel.text);
            Assert.Equal("Rivals", panel.enemyClubNameCtrl.nameLabel.text);
            // Round 2 with roundStatus 1 gives the stage key ClubWar_Stage2 followed by
            // ClubWar_Preparing. Both are looked up through StormLocalization, so the assert holds
            // in any loaded language.
            Assert.Equal(StormLocalization.Get("ClubWar_Stage2") + StormLocalization.Get("ClubWar_Preparing"), panel.statusLabel.text);
            Assert.True(panel.preparingGroup.activeSelf);
            Assert.True(panel.clubFormationBtn.activeSelf);
            // The opened panel asks for both clubs' member lists.
            ServerReplies.Sent(NetMessageType.CG_Club_Fight_Member_Info);

            // The match query's reply opens the bracket with the last champion's name.
            panel.OnQueryTheMatchBtnClicked();
            GC_Club_Fight_Match_Info_Msg match = new GC_Club_Fight_Match_Info_Msg { clubName = "Champs" };
            // Round 1, group 1 pairs club 5 with club 9. The second node of round1NodeCtrlArray
            // shows the second club, "Rivals".
            match.matchInfos.Add(new MatchInfo { round = 1, groupId = 1, clubId1 = 5, clubName1 = "Ours", clubFlag1 = "1", clubId2 = 9, clubName2 = "Rivals", clubFlag2 = "2" });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Club_Fight_Match_Info), NetMessageType.GC_Club_Fight_Match_Info, match.Write);
            ClubWarQueryTheMatchPanel query = (ClubWarQueryTheMatchPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubWarQueryTheMatchPanel);
            Assert.Equal("Champs", query.lastChampionNameCtrl.nameLabel.text);
            Assert.Equal("Rivals", query.round1NodeCtrlArray[1].clubNameLabel.text);
        }
        finally
        {
            // Only the query panel is closed here. The main war panel was closed at the start of
            // the fact, before it was opened.
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubWarQueryTheMatchPanel, true);
            // The club scene's manager (LevelManagerClub.instance) and building go with the test.
            UnityEngine.Object.Destroy(club.gameObject);
            // The building object is destroyed along with the manager, so later facts that make
            // their own LevelManagerClub start from a fresh scene object.
            UnityEngine.Object.Destroy(building.gameObject);
        }
    }

    // The contribution building asks for the state; the reply opens the contribution panel with a
    // row a donation kind (the done ones marked) and the club's score; a row's tap donates.
    [Fact]
    public void ContributionStateShowsTheDonationRowsAndARowDonates()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, clubId: 5);
        ClubDataCenter.RemoveAllData();
        ClubDataCenter.clubInfo = new MyClubInfoBean { id = 5, lv = 3 };
        ServerReplies.Table<ClubTemplateVODataCenter>(new ClubTemplateVO { clubLevel = 3, clubNum = 30 });
        // Offer 1 is paid in silver and offer 2 costs 50 diamonds. Because the state reply lists 2
        // as done, row 1 keeps its cost button and row 2 shows alreadyBtn.
        ServerReplies.Table<OfferTemplateVODataCenter>(
            new OfferTemplateVO { offerID = 1, itemType = (int)EItemType.Silver },
            new OfferTemplateVO { offerID = 2, itemType = (int)EItemType.Diamond, itemNum = 50 });
        // The single score row has scoreGrade 100. Box 0 shows that threshold while the club's
        // score label shows the reply's 120.
        ServerReplies.Table<ClubScoreTemplateVODataCenter>(new ClubScoreTemplateVO { scoreID = 1, scoreGrade = 100 });
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubContributePanel, true);
        try
        {
            ClubCGMessage.CG_Get_Contribute_State(5);
            GC_Get_Contribute_State_Msg state = new GC_Get_Contribute_State_Msg { clubScore = 120 };
            state.contributeIdList.Add(2);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Get_Contribute_State), NetMessageType.GC_Get_Contribute_State, state.Write);
            UIClubContributionPanel panel = (UIClubContributionPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubContributePanel);
            Assert.Equal("120", panel.lblClubScore.text);
            Assert.True(panel.contributeItems[0].costBtn.activeSelf);
            Assert.True(panel.contributeItems[1].alreadyBtn.activeSelf);
            Assert.Equal("100", panel.scoreBoxes[0].numLabel.text);

            panel.contributeItems[0].OnContributeBtnClick();
            // Tapping row 0 donates offer 1, the first int of the contribution body.
            Assert.Equal(1, ServerReplies.Body(NetMessageType.CG_Contribution).readInt());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubContributePanel, true);
            ClubDataCenter.RemoveAllData();
            // Calling Table with no rows empties each seeded table, so later facts do not find
            // these offer, score and level rows.
            ServerReplies.Table<ClubTemplateVODataCenter>();
            ServerReplies.Table<OfferTemplateVODataCenter>();
            ServerReplies.Table<ClubScoreTemplateVODataCenter>();
        }
    }

    // A roll's result on the dice panel (its shipped prefab; opening it needs the first scene's
    // model stage) shows the dice won and the roll's reward.
    [Fact]
    public void DiceRollShowsTheDiceWonAndTheRollsReward()
    {
        // Roll 2 has two rewards, 500 of type 1 and 10 of type 2. The second award slot is
        // expected to show that 10.
        ServerReplies.Table<ClubDodHeroTemplateVODataCenter>(
            new ClubDodHeroTemplateVO { numid = 1, rewardType1 = 1, rewardID1 = 1, rewardNum1 = 100 },
            new ClubDodHeroTemplateVO { numid = 2, rewardType1 = 1, rewardID1 = 1, rewardNum1 = 500, rewardType2 = 2, rewardID2 = 2, rewardNum2 = 10 });
        // The dice state is set directly through SetShakeDiceInfo rather than from a server reply,
        // before the panel is fetched.
        ClubShakeDiceDataCenter.SetShakeDiceInfo(new GC_Club_Enter_Dice_Msg { gameStatus = 1, imageCount = 1 });
        UIClubShakeCubePanel panel = (UIClubShakeCubePanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.ShakeDicePanel);
        try
        {
            panel.ShowShakeResultBegin(false, true);
            // One frame is run after the result starts, so what it sets up on the next update is
            // in place before the sprites and awards are read.
            UnityEngine.PlayerLoop.RunFrame();
            // The sixth result slot, index 5, is expected to carry sprite "dice6".
            Assert.Equal("dice6", panel.shakeCubeResult.shakeCubeResultLst[5].uiSprite.spriteName);
            Assert.True(panel.objResultAwardLst.activeSelf);
            Assert.Equal("10", panel.shakeResultAwardLst[1].IconCtrl.lblNumber.text);
        }
        finally
        {
            ClubShakeDiceDataCenter.RemoveAllData();
            ServerReplies.Table<ClubDodHeroTemplateVODataCenter>();
        }
    }

    // The notice building shows the club's notice on the club scene's UI panel; its close hides it.
    [Fact]
    public void NoticeBuildingShowsTheClubsNoticeOnTheSceneUIPanel()
    {
        FeatureTaskTests.LoadRole(40, clubId: 5);
        ClubDataCenter.RemoveAllData();
        // The notice is put straight into the data center. The building tap then shows it with no
        // server exchange, so this fact sends and answers nothing.
        ClubDataCenter.noticeInfo = new NoticeInfoBean { notice = "Welcome" };
        // The notice control sits inside the club scene UI panel. GetComponentInChildren with true
        // finds it even while its root is hidden.
        ClubNoticeCtrl notice = UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.SceneUIPanelClub).GetComponentInChildren<ClubNoticeCtrl>(true);
        LevelManagerClub club = new UnityEngine.GameObject("LevelManagerClub").AddComponent<LevelManagerClub>();
        IrregularObject building = new UnityEngine.GameObject("ClubNotice").AddComponent<IrregularObject>();
        building.buldingName = EmBuildingName.ClubNotice;
        try
        {
            club.OnBuildingPress(building, true);
            club.OnBuildingClick();
            Assert.True(notice.noticeRoot.activeSelf);
            Assert.Equal("Welcome", notice.noticeLabel.text);
            notice.OnCloseClick();
            // OnCloseClick only deactivates noticeRoot; the control itself stays in the scene
            // panel for the next tap.
            Assert.False(notice.noticeRoot.activeSelf);
        }
        finally
        {
            ClubDataCenter.RemoveAllData();
            UnityEngine.Object.Destroy(club.gameObject);
            UnityEngine.Object.Destroy(building.gameObject);
        }
    }

    // The red envelope building opens the red packet panel, which shows the packets and counts the
    // server pushes; a packet's pick picks it (its reply plays the pick), the send button lists the
    // packet kinds by level and a kind's tap sends one (its reply shows the kind's reward and
    // closes the list); a packet's record button and the rank buttons open their replies' lists.
    [Fact]
    public void RedPacketPanelShowsThePacketsAndPicksSendsAndRanks()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, clubId: 5);
        ClubRedPacketDataCenter.RemoveAllData();
        // Fee 1 is level 2, paying 50 silver for 10 packets; fee 2 is level 1 with 5 packets. The
        // send list later shows fee 2 before fee 1, in level order.
        ServerReplies.Table<ClubFeeTemplateVODataCenter>(
            new ClubFeeTemplateVO { feeID = 1, feeType = 1, feeLevel = 2, feeNum = 10, rewardType1 = (int)EItemType.Silver, rewardNum1 = 50 },
            new ClubFeeTemplateVO { feeID = 2, feeType = 1, feeLevel = 1, feeNum = 5 });
        // The club constants row is shared with other facts, so it is seeded only when absent. Its
        // limits are then set on the shared object and zeroed again in finally.
        if (StaticDataCenter.GetClubConstVO() == null)
        {
            ServerReplies.Table<ClubConstantTemplateVODataCenter>(new ClubConstantTemplateVO { clubConstID = 1 });
        }
        ClubConstantTemplateVO consts = StaticDataCenter.GetClubConstVO();
        // sendFeeLimit 2 and getFeeLimit 3 are the denominators of the send and pick counters, as
        // in "1/2" and "3/3".
        consts.sendFeeLimit = 2;
        consts.getFeeLimit = 3;
        consts.feeMsgNum = 20;
        LevelManagerClub club = new UnityEngine.GameObject("LevelManagerClub").AddComponent<LevelManagerClub>();
        IrregularObject building = new UnityEngine.GameObject("ClubRedEnvelope").AddComponent<IrregularObject>();
        building.buldingName = EmBuildingName.ClubRedEnvelope;
        try
        {
            club.OnBuildingPress(building, true);
            club.OnBuildingClick();
            ClubRedPacketPanel panel = (ClubRedPacketPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubRedPacket);
            // The server pushes the packets with the answer to a request in flight.
            SystemCGMessage.CG_Sys_GetTime();
            GC_Load_Club_Gift_Info_Msg info = new GC_Load_Club_Gift_Info_Msg { sendTimes = 1, getTimes = 2 };
            // The packet's lblNum is worked out from fee 1's row: feeNum 10 minus useNum 3 leaves
            // 7, shown as "7/10".
            info.roleGiftInfoList.Add(new RoleGiftInfoBean { giftId = 1, giftState = 1, useNum = 3, giftKey = 77 });
            info.myGiftInfoList.Add(new MyGiftInfoBean { giftRoleName = "Bo", itemType = (int)EItemType.Diamond, itemCount = 20 });
            info.clubGiftInfoList.Add(new ClubGiftInfoBean { giftKey = 88 });
            ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), NetMessageType.GC_Load_Club_Gift_Info, info.Write);
            Assert.Equal("1/2", panel.lblSendTimes.text);
            ClubRedPacketItem packet = Assert.Single(panel.roleGiftGrid.itemObjList).GetComponent<ClubRedPacketItem>();
            Assert.Equal("7/10", packet.lblNum.text);
            Assert.Equal("Bo", Assert.Single(panel.myGiftGrid.itemObjList).GetComponent<ClubRedPacketRecordItem>().lblRoleName.text);
            Assert.Single(panel.clubGiftGrid.itemObjList);

            packet.OnBtnPickClick();
            MsgReader pick = ServerReplies.Body(NetMessageType.CG_GetClubGift);
            // The pick body is the club id 5, then the packet's giftKey 77, then its giftId 1,
            // read as int, long and int.
            Assert.Equal(new long[] { 5, 77, 1 }, new long[] { pick.readInt(), pick.readLong(), pick.readInt() });
            GC_GetClubGift_Msg picked = new GC_GetClubGift_Msg { getTimes = 3, reward = new RewardData { rewardKind = (int)EItemType.Diamond, rewardCount = 20 } };
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_GetClubGift), NetMessageType.GC_GetClubGift, picked.Write);
            Assert.True(panel.pickAnimObj.activeSelf);
            // The pick reply's getTimes 3 replaces the earlier 2, giving "3/3" against getFeeLimit
            // 3.
            Assert.Equal("3/3", panel.lblGetTimes.text);

            panel.OnBtnSendClick();
            ClubRedPacketSendChoosePanel choose = (ClubRedPacketSendChoosePanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubRedPacketSendChoosePanel);
            ClubRedPacketSendChooseItem[] kinds = choose.grid.GetComponentsInChildren<ClubRedPacketSendChooseItem>();
            // Fee 2 (level 1) is listed before fee 1 (level 2), so the list is ordered by feeLevel
            // and not by id.
            Assert.Equal(new[] { 2, 1 }, System.Array.ConvertAll(kinds, k => k.clubFeeTempData.feeID));
            // kinds[1] is fee 1. Its send body carries club 5 and fee id 1, and its row's reward
            // of 50 silver is what CommonRewardPanel.rewardList must hold after the reply.
            UICamera.Click(kinds[1].gameObject);
            MsgReader send = ServerReplies.Body(NetMessageType.CG_SendClubGift);
            Assert.Equal(new[] { 5, 1 }, new[] { send.readInt(), send.readInt() });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_SendClubGift), NetMessageType.GC_SendClubGift, new GC_SendClubGift_Msg { sendTimes = 2 }.Write);
            Assert.False(choose.isUIActive);
            Assert.Equal(50, Assert.Single(CommonRewardPanel.rewardList).rewardCount);
            // The send reply's sendTimes 2 updates the counter to "2/2" against sendFeeLimit 2.
            Assert.Equal("2/2", panel.lblSendTimes.text);

            packet.OnBtnRecordClick();
            MsgReader record = ServerReplies.Body(NetMessageType.CG_Show_GiftRewardInfo);
            // The record request carries the same three fields as a pick: club 5, giftKey 77 and
            // giftId 1.
            Assert.Equal(new long[] { 5, 77, 1 }, new long[] { record.readInt(), record.readLong(), record.readInt() });
            GC_Show_GiftRewardInfo_Msg picks = new GC_Show_GiftRewardInfo_Msg();
            picks.clubGiftRewardList.Add(new ClubGiftRewardBean());
            picks.clubGiftRewardList.Add(new ClubGiftRewardBean());
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_GiftRewardInfo), NetMessageType.GC_Show_GiftRewardInfo, picks.Write);
            // The two reward beans in the reply become two rows on the pick record list.
            Assert.Equal(2, ((ClubRPRankPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubRPPickRankListPanel)).grid.itemObjList.Count);
            panel.OnBtnPickRankClick();
            MsgReader rank = ServerReplies.Body(NetMessageType.CG_Show_RoleSendGiftRank);
            // The pick rank request sends the club id and the GetSort kind, and the reply's
            // rankType picks the total rank panel.
            Assert.Equal(new[] { 5, (int)ClubRedPacketSortType.GetSort }, new[] { rank.readInt(), rank.readInt() });
            GC_Show_RoleSendGiftRank_Msg pickers = new GC_Show_RoleSendGiftRank_Msg { rankType = (int)ClubRedPacketSortType.GetSort };
            pickers.clubGiftRankList.Add(new ClubGiftRankBean());
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_RoleSendGiftRank), NetMessageType.GC_Show_RoleSendGiftRank, pickers.Write);
            Assert.Single(((ClubRPRankPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubRPPickTotalRankPanel)).grid.itemObjList);
        }
        finally
        {
            // Each panel this fact opened on the local manager is closed by its define.
            foreach (string path in new[] { UIPanelDefine.ClubRedPacket, UIPanelDefine.ClubRedPacketSendChoosePanel, UIPanelDefine.ClubRPPickRankListPanel, UIPanelDefine.ClubRPPickTotalRankPanel })
            {
                UIPanelManagerLocal.instance.ClosePanel(path, true);
            }
            // The reward panel lives on the global manager. Its static rewardList is cleared
            // separately so the 50 silver does not reach a later assert.
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.CommonRewardPanel);
            CommonRewardPanel.Clear();
            ClubRedPacketDataCenter.RemoveAllData();
            // The chained assignment zeroes all three limits on the shared constants row.
            consts.sendFeeLimit = consts.getFeeLimit = consts.feeMsgNum = 0;
            ServerReplies.Table<ClubFeeTemplateVODataCenter>();
            UnityEngine.Object.Destroy(club.gameObject);
            UnityEngine.Object.Destroy(building.gameObject);
        }
    }
}
