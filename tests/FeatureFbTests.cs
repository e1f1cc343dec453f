using UnityEngine;
using Xunit;

// PvE levels and sweeps: the war replies reach BattleFieldDataCenter through NetService and the
// sweep result panel shows them (tests/FeatureFbTests.cs).
[Collection("Game")]
public class FeatureFbTests
{
    // Job: a level's record comes with the level info reply to the request the level panel makes;
    // a sweep's reply (a fast war end) raises the wave's stars there, and opens the sweep result
    // panel, which lists one row per run.
    [Fact]
    public void LevelInfoAndSweepRepliesFillTheBattleFieldAndTheSweepPanel()
    {
        ServerReplies.Start();
        BattleFieldDataCenter.RemoveAllDatas();
        GC_Loading_Role_Msg role = new GC_Loading_Role_Msg();
        role.roleInfoBean.lv = 30;
        role.roleWarBean.maxWave = 10103;
        RoleDataCenter.SetRoleInfo(role);

        BattleFieldDataCenter.IsExistLevelInfo(101);
        short serial = ServerReplies.Sent(NetMessageType.CG_War_Info);
        GC_War_Info_Msg level = new GC_War_Info_Msg { LevelId = 101 };
        level.WaveInfoList.Add(new WaveInfo { waveId = 10103, star = 1 });
        ServerReplies.Answer(serial, NetMessageType.GC_War_Info, level.Write);
        Assert.Equal(1, BattleFieldDataCenter.GetWaveStateInfo(101, 10103).star);

        FbSaoDangResultpanel panel = FeatureBossTests.PanelPrefab<FbSaoDangResultpanel>("City/FbSaoDangResultpanel");
        panel.resultItemPrefab = Resources.Load<GameObject>("FbSaoDangResultUIItem");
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
        Assert.True(panel.isUIActive);
        PlayerLoop.RunFrame(1f);
        Assert.Single(panel.saodangGrid.GetComponentsInChildren<FbSaoDangResultUIItem>());
    }
}
