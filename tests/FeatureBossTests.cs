using UnityEngine;
using Xunit;

// World and army boss: the boss replies reach their data centers through NetService and the boss
// panels show them (tests/FeatureBossTests.cs).
[Collection("Game")]
public class FeatureBossTests
{
    // A grid in a panel works inside a scroll view, as the panels' prefabs hold it; the blank
    // prefab of a panel has none, so the test puts one around the grid.
    internal static UISuperGrid InScrollView(UISuperGrid grid)
    {
        GameObject view = new GameObject("ScrollView");
        view.AddComponent<UIPanel>();
        view.AddComponent<UIScrollView>();
        view.transform.SetParent(grid.transform.parent);
        grid.transform.SetParent(view.transform);
        return grid;
    }

    // Some panels' prefabs are named other than the panel class they carry (the army boss panel's
    // prefab carries ClubBossUIPanel); a prefab with no file carries only the class of its own name,
    // so the test makes the one the manager would load: a blank prefab of the panel class, kept
    // under the panel's path.
    internal static T PanelPrefab<T>(string panelID) where T : UIPanelCtrlBase
    {
        UIPanelManagerBase manager = UIPanelManagerLocal.instance;
        if (!manager.panelMap.ContainsKey(panelID))
        {
            GameObject go = (GameObject)Object.Instantiate(Resources.Load<GameObject>(typeof(T).Name), manager.transform);
            T loaded = go.GetComponent<T>();
            loaded._panelID = panelID;
            loaded.uimgr = manager;
            go.SetActive(false);
            manager.panelMap[panelID] = loaded;
        }
        return (T)manager.panelMap[panelID];
    }

    // Job: the world boss panel asks for the current boss on opening; the reply fills
    // WorldBossDataCenter and the panel shows the player's rank and damage and the boss's tab.
    [Fact]
    public void WorldBossReplyFillsItsDataCenterAndThePanel()
    {
        ServerReplies.Start();
        WorldBossDataCenter.RemoveAllData();
        ServerReplies.Table<WorldBossTemplateVODataCenter>(new WorldBossTemplateVO { ID = 7, bossLv = 45, bossNameId = "Boss_7", hp = 10000 });

        WorldBossUIPanel panel = (WorldBossUIPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.WorldBossUIPanel);
        short serial = ServerReplies.Sent(NetMessageType.CG_Get_CrrBoss);
        InScrollView(panel.gridWorldBoss);
        InScrollView(panel.gridRank);
        panel.prefabWorldBossItem = Resources.Load<GameObject>("WorldBossTabItemCtrl");

        GC_Get_CrrBoss_Msg reply = new GC_Get_CrrBoss_Msg { code = 7, ranking = 3, hurt = 6245, openBossBattle = 1, openCdTime = 60000 };
        reply.bossRankList.Add(new BossRole { nickname = "second", ranking = 2 });
        reply.bossRankList.Add(new BossRole { nickname = "first", ranking = 1 });
        ServerReplies.Answer(serial, NetMessageType.GC_Get_CrrBoss, reply.Write);

        Assert.Equal(7, WorldBossDataCenter.curWorldBossInfo.code);
        Assert.Equal("3", panel.lblMyRank.text);
        Assert.Equal("6245", panel.lblCurrentHarm.text);
        Assert.Equal("Lv.45", panel.lblBossLev.text);
        Assert.Equal(7, panel.gridWorldBoss.itemObjList[0].GetComponent<WorldBossTabItemCtrl>().bossData.code);
        Assert.Equal(2, panel.gridRank.itemInfoList.Count);
    }
}
