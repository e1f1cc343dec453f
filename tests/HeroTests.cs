/*
 * Checks two replies against the static data centers that keep them: a hero gift reply read into
 * HeroGiftDataCenter, and another player's equipment reply, through SystemGCHandler, into
 * OtherPlayerDataCenter by hero key. Other tests share these centers, so the equipment test first
 * resets the fields it reads.
 */
using System.Collections.Generic;
using Xunit;

// Jobs: the hero screens show what the server's hero replies hand on. Each reply is written with
// its own Write, read back with its own Read (as the network layer does) and handed on as the
// game's handler hands it.
[Collection("Game")]
public class HeroTests
{
    /// <summary>
    /// Each gift gets one reward, and its rewardId tells the two gifts apart in the asserts.
    /// </summary>
    private static HeroGiftBean Gift(int id, int rewardId)
    {
        HeroGiftBean gift = new HeroGiftBean { id = id, odds = 50 };
        gift.rewardList.Add(new RewardData { rewardKind = 11, rewardId = rewardId, rewardCount = 1 });
        return gift;
    }

    [Fact]
    public void HeroGiftBoxesAreTheRepliesGiftsInOrder()
    {
        GC_Show_Hero_Gift_Data_Msg msg = new GC_Show_Hero_Gift_Data_Msg { buyNUm = 4, lastTime = 60000 };
        msg.list.Add(Gift(7, 1001));
        msg.list.Add(Gift(9, 1002));

        HeroGiftDataCenter.ReceiveHeroGiftData(DataCenterTests.Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        // Two gifts go in and two boxes come out, in the reply's order: box 0 is gift 7 and box 1
        // holds reward 1002.
        Assert.Equal(2, HeroGiftDataCenter.heroGiftBoxList.Count);
        Assert.Equal(7, HeroGiftDataCenter.heroGiftBoxList[0].heroGiftBean.id);
        Assert.Equal(1002, HeroGiftDataCenter.heroGiftBoxList[1].heroGiftBean.rewardList[0].rewardId);
        Assert.Equal(60000, HeroGiftDataCenter.heroGift.lastTime);
        // With buyNUm at 4, the center is expected to count the gift as already bought.
        Assert.True(HeroGiftDataCenter.isAlreadyBuy);
    }

    [Fact]
    public void AnotherPlayersHeroEquipmentIsAnsweredForThatHeroOnly()
    {
        // These are set before the reply arrives, so the outcome doesn't depend on what an earlier
        // test left.
        OtherPlayerDataCenter.isLadderMatch = false;
        OtherPlayerDataCenter.othersEquipmentOrnamentDataList.Clear();
        OtherPlayerDataCenter.othersInfo = new ArenaInfo { roleKey = 5 };

        GC_Get_Equipment_Ornaments_Msg msg = new GC_Get_Equipment_Ornaments_Msg { herokey = 77 };
        msg.heroEquipInfoList.Add(new HeroEquipInfo { templateId = 3101, type = 1, lv = 4 });
        msg.heroEquipInfoList.Add(new HeroEquipInfo { templateId = 4201, type = 2, lv = 2 });
        SystemGCHandler.GC_Get_Equipment_Ornaments(DataCenterTests.Received(msg, (m, w) => m.Write(w), (m, r) => m.Read(r)));

        List<HeroEquipInfo> equips = OtherPlayerDataCenter.GetOthersEquipmentOrnamentData(77);
        Assert.Equal(new[] { 3101, 4201 }, equips.ConvertAll(e => e.templateId));
        // No reply came for hero 78, so its lookup gives null rather than an empty list.
        Assert.Null(OtherPlayerDataCenter.GetOthersEquipmentOrnamentData(78));
    }
}
