/*
 * These tests check the club data centers and club screens against server replies. The data-center
 * tests pass replies through DataCenterTests.Received and then query the centers. The UI tests
 * call ServerReplies.Start, load a level-40 role in club 5 and install template rows with
 * ServerReplies.Table. They then drive panel handlers, answer each sent request with
 * ServerReplies.Answer and read request bodies field by field with ServerReplies.Body. The data
 * centers, template tables, open panels and Main.curState are shared static state, so each UI test
 * restores what it changed in a finally block. TapCastle12 pairs with LeaveCastles, and
 * OpenDonation pairs with LeaveDonation.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs: the club data centers keep what the club replies hand them (helper heroes per castle,
// inspire counts, boss reward counts) and answer the club screens from that. Each reply goes
// through its own Write and Read, as the network layer passes it. Then the club screens opened as
// their openers open them: member detail, club battle castles, donation, the club's affiche.
[Collection("Game")]
public class ClubTests
{
    /// <summary>
    /// Builds one helper row whose roleName comes from its key, so key 77 gives "helper77". The
    /// nested heroDetailed.finishFateIds is set explicitly before the message is written.
    /// </summary>
    private static ClubHeroHelpInfo Helper(long roleKey, int castleId)
    {
        ClubHeroHelpInfo info = new ClubHeroHelpInfo();
        info.rolekey = roleKey;
        info.castleId = castleId;
        info.roleName = "helper" + roleKey;
        info.heroDetailed.finishFateIds = string.Empty;
        return info;
    }

    private static void LoadHelpers(params ClubHeroHelpInfo[] helpers)
    {
        // Clearing first means GetCastleHeroList counts only the helpers passed in here, not rows
        // left behind by an earlier test.
        ClubBattleDataCenter.RemoveAllData();
        GC_Club_HeroHelpList_Show_Msg all = new GC_Club_HeroHelpList_Show_Msg();
        all.clubHeroHelpInfoList.AddRange(helpers);
        // All helpers go in one list message, and only the read-back copy reaches
        // ReceiveAllHeroInfo.
        ClubBattleDataCenter.ReceiveAllHeroInfo(DataCenterTests.Received(all, (m, w) => m.Write(w), (m, r) => m.Read(r)));
    }

    [Fact]
    public void HeroUpdateMovesTheHelperToItsNewCastleAndMarksThePlayersOwnPass()
    {
        // The assertions below treat rolekey 4242 as the loaded player's own key: its change moves
        // myCastleId and sets isMyBattlePassed, while 77 is only another member.
        FeatureTaskTests.LoadRole(0);
        LoadHelpers(Helper(4242, 11), Helper(77, 11));
        // Both helpers start in castle 11, so that castle holds two entries before the update.
        Assert.Equal(2, ClubBattleDataCenter.GetCastleHeroList(11).Count);

        GC_Club_Help_Hero_Update_Msg update = new GC_Club_Help_Hero_Update_Msg();
        ClubHeroHelpChangeInfo change = new ClubHeroHelpChangeInfo();
        change.rolekey = 4242;
        change.castleId = 12;
        // BATTLE_PASSED in isComplete is the value that turns isMyBattlePassed on for the player's
        // own change.
        change.isComplete = ClubBattleDataCenter.BATTLE_PASSED;
        update.clubHeroHelpChangeList.Add(change);
        ClubBattleDataCenter.ReceiveHeroUpdate(DataCenterTests.Received(update, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        Assert.Equal(12, ClubBattleDataCenter.myCastleId);
        Assert.True(ClubBattleDataCenter.isMyBattlePassed);
        // After the move, castle 11 keeps only 77 and castle 12 gets 4242, so the helper leaves
        // its old list rather than being copied into the new one.
        Assert.Equal(77, ClubBattleDataCenter.GetCastleHeroList(11)[0].rolekey);
        Assert.Single(ClubBattleDataCenter.GetCastleHeroList(11));
        Assert.Equal(4242, ClubBattleDataCenter.GetCastleHeroList(12)[0].rolekey);
    }

    [Fact]
    public void InspireListSetsTheCountOfEachKnownHelper()
    {
        FeatureTaskTests.LoadRole(0);
        // Helper 77 is loaded first because the inspire count is written onto an existing helper's
        // info, which GetHeroInfo(77) then returns.
        LoadHelpers(Helper(77, 11));

        GC_Club_Battle_InspireList_Msg list = new GC_Club_Battle_InspireList_Msg();
        ClubHeroInspireInfo inspire = new ClubHeroInspireInfo();
        inspire.rolekey = 77;
        inspire.inspireCount = 3;
        list.clubHeroInspireInfoList.Add(inspire);
        ClubBattleDataCenter.ReceiveBattleInspire(DataCenterTests.Received(list, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        Assert.Equal(3, ClubBattleDataCenter.GetHeroInfo(77).insprieCount);
    }

    [Fact]
    public void BossRewardCountIsTheLastBoxOfThatLevel()
    {
        GC_ClubBoss_Lv_Reward_List_Msg msg = new GC_ClubBoss_Lv_Reward_List_Msg();
        // Level 5 appears twice with counts 1 and then 2, and level 6 once with 4.
        foreach (int[] box in new[] { new[] { 5, 1 }, new[] { 6, 4 }, new[] { 5, 2 } })
        {
            BoxInfo info = new BoxInfo();
            info.lv = box[0];
            info.num = box[1];
            msg.boxInfos.Add(info);
        }
        // The reply is stored straight into clubRewardInfo rather than through a receive method;
        // the lookups below read from that field.
        ClubBossDataCenter.clubRewardInfo = DataCenterTests.Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r));

        // Level 5 gives 2, the last box for that level, not the first (1) or the sum (3). Level 6
        // gives 4, and level 7, which has no box, gives 0.
        Assert.Equal(2, ClubBossDataCenter.GetClubBossRewardAlreadyCount(5));
        Assert.Equal(4, ClubBossDataCenter.GetClubBossRewardAlreadyCount(6));
        Assert.Equal(0, ClubBossDataCenter.GetClubBossRewardAlreadyCount(7));
    }
    // Member detail (Club/ClubRoleOwnHeroPanel): a member row's tap asks for the player's info; in
    // the club the reply opens the detail with the member and the reply's heroes. The leader may
    // evict (not abdicate here: the job row allows only that); the evict reply closes the detail.
    [Fact]
    public void MemberTapOpensTheDetailWhoseEvictReplyClosesIt()
    {
        // Started before anything is sent, so that Sent and Body below can find the requests this
        // test makes.
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, clubId: 5);
        ClubDataCenter.RemoveAllData();
        // Club id 5 matches the role's clubId and is the int the evict request later carries.
        ClubDataCenter.clubInfo = new MyClubInfoBean { id = 5 };
        // Job 1 has expel set and becomes the player's job at myJobTempData, which is why the
        // evict button shows. Job 6 is the row's title, so its nameID fills the job label.
        ServerReplies.Table<JobTemplateVODataCenter>(new JobTemplateVO { jobID = 1, expel = 1 }, new JobTemplateVO { jobID = 6, nameID = "Job_Member" });
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, star = 3, storyID = "0" });
        // The experience row for lv 20 matches the reply's arenaInfo.lv.
        ServerReplies.Table<PlayerExpTemplateVODataCenter>(new PlayerExpTemplateVO { lv = 20, pvpPlayer = 4 });
        ClubDataCenter.myJobTempData = JobTemplateVODataCenter.GetTemplateVO(1);
        ClubMemberItemCtrl row = new GameObject("row").AddComponent<ClubMemberItemCtrl>();
        row.clubMemberInfo = new ClubMemberInfoBean { uid = 9001, roleName = "Bo", title = 6 };
        // The current state is saved and set to GS_CLUB because the reply opens the detail only in
        // the club; finally puts the saved state back.
        GameState state = Main.curState;
        Main.curState = GameState.GS_CLUB;
        try
        {
            new GameObject("memberPage").AddComponent<UIClubInfoMemberPage>().OnClubMemberItemClicked(row);
            GC_Show_RoleHero_Msg info = new GC_Show_RoleHero_Msg();
            info.arenaInfo.roleKey = 9001;
            info.arenaInfo.lv = 20;
            info.arenaInfo.arenaHeroList.Add(new ArenaHeroInfo { key = 6001, heroId = 101, pvpbattle = 1 });
            // Answers the CG_Show_RoleHero request the row tap sent, with a GC_Show_RoleHero body
            // written by info.Write.
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_RoleHero), NetMessageType.GC_Show_RoleHero, info.Write);
            ClubRoleOwnHeroPanel panel = (ClubRoleOwnHeroPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubMemberDetailInfoPanel);
            Assert.Equal("Bo", panel.nameLabel.text);
            Assert.Equal("Job_Member", panel.jobLabel.text);
            // The reply's arena hero key 6001 appears as the first item of the detail's hero grid.
            Assert.Equal(6001, panel.heroListGrid.itemObjList[0].GetComponent<ArenaHeroItemCtrl>().mHeroKey);
            Assert.True(panel.evictBtn.activeSelf);
            Assert.False(panel.abdicateBtn.activeSelf);

            panel.OnEvictBtnClick();
            MsgReader evict = ServerReplies.Body(NetMessageType.CG_Evict_Club);
            // Evict body fields are read in send order: the member uid 9001 as a long, then club
            // id 5 as an int.
            Assert.Equal(9001, evict.readLong());
            Assert.Equal(5, evict.readInt());
            // The evict reply names the same uid 9001, and the detail panel is then closed.
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Evict_Club), NetMessageType.GC_Evict_Club, new GC_Evict_Club_Msg { uid = 9001 }.Write);
            Assert.False(UIPanelManagerLocal.instance.IsPanelOpen(UIPanelDefine.ClubMemberDetailInfoPanel));
        }
        finally
        {
            Main.curState = state;
            // Both the detail and FormationOthersPanel are closed, and each table is reset with no
            // rows so later tests see none of these templates.
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubMemberDetailInfoPanel, true);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.FormationOthersPanel, true);
            ClubDataCenter.RemoveAllData();
            ServerReplies.Table<JobTemplateVODataCenter>();
            ServerReplies.Table<HeroTemplateVODataCenter>();
            ServerReplies.Table<PlayerExpTemplateVODataCenter>();
        }
    }

    /// <summary>The club battle entrance with castles 11 (PvP passed) and 12, both with their PvE
    /// done, in the battle status given (the status reply the battle scene asks for); then a tap on
    /// castle 12, answered with the same status.</summary>
    private static UIClubFbEntrancePanel TapCastle12(int status)
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, clubId: 5);
        ClubDataCenter.RemoveAllData();
        ClubBattleDataCenter.RemoveAllData();
        ClubDataCenter.clubInfo = new MyClubInfoBean { id = 5 };
        // The PvP panel shows a castle's nameID followed by "_pvp", as the assertions on
        // "castle12_pvp" and "castle11_pvp" read.
        ServerReplies.Table<ClubBattleTemplateVODataCenter>(new ClubBattleTemplateVO { castleID = 11, nameID = "castle11" }, new ClubBattleTemplateVO { castleID = 12, nameID = "castle12" });
        ServerReplies.Table<ClubLevelTemplateVODataCenter>(new ClubLevelTemplateVO { levelName = "level" });
        // The entrance opens before the status and castle replies arrive, and its castleUIArray is
        // what the tap below uses.
        UIClubFbEntrancePanel entrance = (UIClubFbEntrancePanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ClubFbEntrancePanel);
        ClubBattleDataCenter.RequestBattleStatus();
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Club_Battle_Status), NetMessageType.GC_Club_Battle_Status, new GC_Club_Battle_Status_Msg { status = status }.Write);
        GC_Club_Enter_Battle_Msg castles = new GC_Club_Enter_Battle_Msg();
        // Castle 11 has both PvE and PvP finished, while castle 12 has only PvE, so only castle 11
        // shows the pass mark.
        castles.clubCastleInfoList.Add(new ClubCastleInfo { castleId = 11, isCompletePve = 1, isFinishPvp = 1 });
        castles.clubCastleInfoList.Add(new ClubCastleInfo { castleId = 12, isCompletePve = 1 });
        ClubBattleDataCenter.RequestEnterBattle();
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Club_Enter_Battle), NetMessageType.GC_Club_Enter_Battle, castles.Write);

        // Entry 1 of castleUIArray is castle 12, as the panel's name shows. Its tap asks for the
        // status again, and the same status decides which panel opens.
        entrance.castleUIArray[1].OnCastlePVE();
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Club_Battle_Status), NetMessageType.GC_Club_Battle_Status, new GC_Club_Battle_Status_Msg { status = status }.Write);
        return entrance;
    }

    private static void LeaveCastles(string panel)
    {
        // Closes whichever panel the castle tap opened, then the entrance, then clears both data
        // centers and empties the two tables.
        UIPanelManagerLocal.instance.ClosePanel(panel, true);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubFbEntrancePanel, true);
        ClubBattleDataCenter.RemoveAllData();
        ClubDataCenter.RemoveAllData();
        ServerReplies.Table<ClubBattleTemplateVODataCenter>();
        ServerReplies.Table<ClubLevelTemplateVODataCenter>();
    }

    // Club battle castles: while the battle is on, a castle with its PvE done opens its PvP panel,
    // which steps to the next castle and challenges the PvP of the player's own castle.
    [Fact]
    public void CastleTapInBattleOpensItsPvpPanelWhichStepsAndChallenges()
    {
        try
        {
            // With the FIGHTING status, the tap on castle 12 opens the PvP panel.
            TapCastle12(ClubBattleDataCenter.CLUB_BATTLE_STATUS_FIGHTING);
            ClubFbPVPPanel panel = (ClubFbPVPPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubFbPVPPanel);
            Assert.Equal("castle12_pvp", panel.castleNameLabel.text);
            Assert.False(panel.passMark.activeSelf);

            // With two castles, stepping on from 12 reaches 11, whose finished PvP shows the pass
            // mark.
            panel.OnNextCastleBtnClick();
            Assert.Equal("castle11_pvp", panel.castleNameLabel.text);
            Assert.True(panel.passMark.activeSelf);

            // The challenge targets the player's own castle, not the one on screen. myCastleId is
            // set to 12 while castle 11 is showing, and the body then carries club 5, castle 12
            // and the PvP type, in that order.
            ClubBattleDataCenter.myCastleId = 12;
            panel.OnChallengeBtnClick();
            MsgReader challenge = ServerReplies.Body(NetMessageType.CG_Club_Battle_Challenge);
            Assert.Equal(5, challenge.readInt());
            Assert.Equal(12, challenge.readInt());
            Assert.Equal(ClubBattleDataCenter.CLUB_BATTLE_TYPE_PVP, challenge.readInt());
        }
        finally
        {
            LeaveCastles(UIPanelDefine.ClubFbPVPPanel);
        }
    }

    // Club battle castles: before the battle a castle's tap opens its helper heroes; entering it
    // asks for the helpers, and the reply lists that castle's own.
    [Fact]
    public void CastleTapBeforeTheBattleListsItsHelperHeroes()
    {
        try
        {
            // With the PREPARE status, the same tap opens the helper-hero panel, which asks for
            // the helper list.
            TapCastle12(ClubBattleDataCenter.CLUB_BATTLE_STATUS_PREPARE);
            ClubFbHelpHeroPanel panel = (ClubFbHelpHeroPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubFbHelpHeroPanel);
            GC_Club_HeroHelpList_Show_Msg helpers = new GC_Club_HeroHelpList_Show_Msg();
            helpers.clubHeroHelpInfoList.Add(Helper(77, 12));
            helpers.clubHeroHelpInfoList.Add(Helper(78, 11));
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Club_Battle_Show_Help_Hero), NetMessageType.GC_Club_HeroHelpList_Show, helpers.Write);

            // The reply holds helpers for castles 12 and 11, and only 77, the castle-12 one, is
            // listed.
            Assert.Single(panel.heroListGrid.itemObjList);
            Assert.Equal(77, panel.heroListGrid.itemObjList[0].GetComponent<ClubFbHeroItem>().clubHeroHelpInfo.rolekey);
        }
        finally
        {
            LeaveCastles(UIPanelDefine.ClubFbHelpHeroPanel);
        }
    }

    /// <summary>The donation panel opened from a chat line's donation link in the club, with the
    /// donate data reply: Bo asks for fragment 10101 (3 of 10 given).</summary>
    private static ClubDonationPanel OpenDonation()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, clubId: 5);
        ClubDataCenter.RemoveAllData();
        // Club lv 9 equals the openLv of function template 11.
        ClubDataCenter.clubInfo = new MyClubInfoBean { id = 5, lv = 9 };
        ServerReplies.Table<ClubFunctionTemplateVODataCenter>(new ClubFunctionTemplateVO { functionID = 11, openLv = 9 });
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero101", star = 3 });
        // The fragment template's Donation of 10 is the total shown for a request of fragment
        // 10101.
        ServerReplies.Table<HeroFragmentTemplateVODataCenter>(new HeroFragmentTemplateVO { heroID = 10101, Donation = 10 });
        // The chat line's donation button sends CG_Show_DonateData, and that request is answered
        // with the data below.
        new GameObject("hornLine").AddComponent<UIUseHornListItem>().OnClubDonationBtnClick();
        GC_Show_DonateData_Msg data = new GC_Show_DonateData_Msg { donateNum = 2 };
        data.requestList.Add(new DonateRequestInfo { chipId = 10101, donate = 3, chipNum = 2, requestUid = 9001, requestName = "Bo", message = "" });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_DonateData), NetMessageType.GC_Show_DonateData, data.Write);
        return (ClubDonationPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubDonationPanel);
    }

    private static void LeaveDonation()
    {
        // The request-input panel is closed here too, because the request test reaches it.
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubDonationRequestInputPanle, true);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubDonationPanel, true);
        ClubDataCenter.RemoveAllData();
        ServerReplies.Table<ClubFunctionTemplateVODataCenter>();
        ServerReplies.Table<HeroTemplateVODataCenter>();
        ServerReplies.Table<HeroFragmentTemplateVODataCenter>();
    }

    // Donation: the panel lists the members' fragment requests; a request's donate button donates.
    [Fact]
    public void DonationPanelListsTheRequestsAndARowDonates()
    {
        GameState state = Main.curState;
        // Saved and set to the club state before the panel opens; finally restores it.
        Main.curState = GameState.GS_CLUB;
        try
        {
            ClubDonationPanel panel = OpenDonation();
            ClubDonationItem row = panel.requestGrid.itemObjList[0].GetComponent<ClubDonationItem>();
            // "3/10" is the request's donate of 3 over the template's Donation of 10.
            Assert.Equal("3/10", row.donationSliderValue.text);
            Assert.True(row.donationBtn.activeSelf);

            row.OnDonationBtnClick();
            // The CG_Answer_Donate body starts with the requester's uid 9001 as a long.
            Assert.Equal(9001, ServerReplies.Body(NetMessageType.CG_Answer_Donate).readLong());
        }
        finally
        {
            Main.curState = state;
            LeaveDonation();
        }
    }

    // Donation: the request button lists the player's fragments; a picked one goes on to the
    // message input, whose request asks the club for that fragment with the typed message.
    [Fact]
    public void DonationRequestAsksForThePickedFragmentWithTheTypedMessage()
    {
        GameState state = Main.curState;
        Main.curState = GameState.GS_CLUB;
        try
        {
            // A club-constant row with id 1 is installed before the request flow; finally empties
            // that table again.
            ServerReplies.Table<ClubConstantTemplateVODataCenter>(new ClubConstantTemplateVO { clubConstID = 1 });
            OpenDonation().OnRequestBtnClick();
            GC_Show_ChipData_Msg chips = new GC_Show_ChipData_Msg();
            chips.chipList.Add(new ChipInfo { itemId = 10101, count = 4 });
            // The request button sent CG_Show_ChipData, and the reply lists 4 of fragment 10101 as
            // the one choice.
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ChipData), NetMessageType.GC_Show_ChipData, chips.Write);
            ClubDonationChooseHeroPanel choose = (ClubDonationChooseHeroPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubDonationChooseHeroPanel);
            // Picking that fragment opens the message-input panel.
            choose.debrisGrid.itemObjList[0].GetComponent<ClubDonationChooseHeroItem>().OnClick();

            ClubDonationRequestInputPanel input = (ClubDonationRequestInputPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubDonationRequestInputPanle);
            input.requestInput.value = "five please";
            input.OnRequestBtnClick();
            MsgReader request = ServerReplies.Body(NetMessageType.CG_Request_Donate);
            // The request body holds the picked fragment id as an int, then the typed message as
            // UTF.
            Assert.Equal(10101, request.readInt());
            Assert.Equal("five please", request.readUTF());
        }
        finally
        {
            Main.curState = state;
            // The choose panel is closed before LeaveDonation closes the input and donation
            // panels.
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubDonationChooseHeroPanel, true);
            LeaveDonation();
            ServerReplies.Table<ClubConstantTemplateVODataCenter>();
        }
    }

    // Club info, detail page: it shows the club's affiche; a job allowed to change it gets the edit
    // button, whose input sends the typed affiche; the page shows the one the server then sends.
    [Fact]
    public void LeaderEditsTheAfficheFromTheDetailPage()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(40, clubId: 5);
        ClubDataCenter.RemoveAllData();
        // Job 1 has notice set, and the loaded myInfo title is 1, which is why the edit button is
        // active.
        ServerReplies.Table<JobTemplateVODataCenter>(new JobTemplateVO { jobID = 1, notice = 1 });
        ServerReplies.Table<ClubConstantTemplateVODataCenter>(new ClubConstantTemplateVO { clubConstID = 1 });
        // noticeCount is changed on the constants object that StaticDataCenter returns, so its old
        // value is kept here and put back in finally.
        ClubConstantTemplateVO constants = StaticDataCenter.GetClubConstVO();
        int noticeCount = constants.noticeCount;
        constants.noticeCount = 40;
        GC_Load_Club_Info_Msg club = new GC_Load_Club_Info_Msg { clubInfo = new MyClubInfoBean { id = 5 }, myInfo = new MyInfoBean { title = 1 } };
        club.noticeInfo.affiche = "At 8";
        // The load-club handler is called directly to fill ClubDataCenter with club 5 and the "At
        // 8" affiche before the info panel opens.
        ClubGCHandler.GC_Load_Club_Info(club);
        try
        {
            UIClubInfoDetailPage page = ((UIClubInfoPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ClubInfoPanel)).detailPage;
            Assert.Equal("At 8", page.afficheLabel.text);
            Assert.True(page.editAfficheBtn.activeSelf);

            page.OnEditAfficheBtnClick();
            ClubInputNoticePanel input = (ClubInputNoticePanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ClubInputNoticePanel);
            input.inputNotice.value = "At 9";
            input.OnModifyOkBtnClicked();
            MsgReader modify = ServerReplies.Body(NetMessageType.CG_Modify_Club_Affiche);
            // This body puts the affiche text first and club id 5 second, the reverse of the evict
            // body's uid-then-club order.
            Assert.Equal("At 9", modify.readUTF());
            Assert.Equal(5, modify.readInt());
            GC_Update_Club_Notice_Info_Msg notice = new GC_Update_Club_Notice_Info_Msg { noticeInfo = new NoticeInfoBean { affiche = "At 9", notice = "" } };
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Modify_Club_Affiche), NetMessageType.GC_Update_Club_Notice_Info, notice.Write);
            // The label changes to "At 9" only once the notice update reply has arrived carrying
            // that affiche.
            Assert.Equal("At 9", page.afficheLabel.text);
        }
        finally
        {
            constants.noticeCount = noticeCount;
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubInputNoticePanel, true);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubInfoPanel, true);
            ClubDataCenter.RemoveAllData();
            ServerReplies.Table<JobTemplateVODataCenter>();
            ServerReplies.Table<ClubConstantTemplateVODataCenter>();
        }
    }
}
