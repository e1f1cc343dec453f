using System.Collections.Generic;
using Xunit;

// Jobs: the club data centers keep what the club replies hand them (helper heroes per castle,
// inspire counts, boss reward counts) and answer the club screens from that. Each reply goes
// through its own Write and Read, as the network layer passes it.
[Collection("Game")]
public class ClubTests
{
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
        ClubBattleDataCenter.RemoveAllData();
        GC_Club_HeroHelpList_Show_Msg all = new GC_Club_HeroHelpList_Show_Msg();
        all.clubHeroHelpInfoList.AddRange(helpers);
        ClubBattleDataCenter.ReceiveAllHeroInfo(DataCenterTests.Received(all, (m, w) => m.Write(w), (m, r) => m.Read(r)));
    }

    [Fact]
    public void HeroUpdateMovesTheHelperToItsNewCastleAndMarksThePlayersOwnPass()
    {
        FeatureTaskTests.LoadRole(0);
        LoadHelpers(Helper(4242, 11), Helper(77, 11));
        Assert.Equal(2, ClubBattleDataCenter.GetCastleHeroList(11).Count);

        GC_Club_Help_Hero_Update_Msg update = new GC_Club_Help_Hero_Update_Msg();
        ClubHeroHelpChangeInfo change = new ClubHeroHelpChangeInfo();
        change.rolekey = 4242;
        change.castleId = 12;
        change.isComplete = ClubBattleDataCenter.BATTLE_PASSED;
        update.clubHeroHelpChangeList.Add(change);
        ClubBattleDataCenter.ReceiveHeroUpdate(DataCenterTests.Received(update, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        Assert.Equal(12, ClubBattleDataCenter.myCastleId);
        Assert.True(ClubBattleDataCenter.isMyBattlePassed);
        Assert.Equal(77, ClubBattleDataCenter.GetCastleHeroList(11)[0].rolekey);
        Assert.Single(ClubBattleDataCenter.GetCastleHeroList(11));
        Assert.Equal(4242, ClubBattleDataCenter.GetCastleHeroList(12)[0].rolekey);
    }

    [Fact]
    public void InspireListSetsTheCountOfEachKnownHelper()
    {
        FeatureTaskTests.LoadRole(0);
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
        foreach (int[] box in new[] { new[] { 5, 1 }, new[] { 6, 4 }, new[] { 5, 2 } })
        {
            BoxInfo info = new BoxInfo();
            info.lv = box[0];
            info.num = box[1];
            msg.boxInfos.Add(info);
        }
        ClubBossDataCenter.clubRewardInfo = DataCenterTests.Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r));

        Assert.Equal(2, ClubBossDataCenter.GetClubBossRewardAlreadyCount(5));
        Assert.Equal(4, ClubBossDataCenter.GetClubBossRewardAlreadyCount(6));
        Assert.Equal(0, ClubBossDataCenter.GetClubBossRewardAlreadyCount(7));
    }
}
