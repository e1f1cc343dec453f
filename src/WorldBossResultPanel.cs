/*
 * Picks which result sub-panel to show after a world boss battle: on open, or once after test is
 * set, it reads the shared battle result and opens the reward panel when lastkill is 0, otherwise
 * the kill panel, closing the other one.
 */
using UnityEngine;

public class WorldBossResultPanel : UIPanelCtrlBase
{
    public WorldBossResultRewardPanel rewardPanel;
    public WorldBossResultKillPanel killPanel;

    public bool test;
    void Update()
    {
        if (test)
        {
            SetWorldBossData();
            test = false;
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        SetWorldBossData();
    }

    /// <summary>
    /// Closes both sub-panels, skipping any reference that is not assigned.
    /// </summary>
    protected override void _OnClose()
    {
        if (killPanel != null)
        {
            killPanel.OnClosePanel();
        }
        if (rewardPanel!=null)
        {
            rewardPanel.OnClosePanel();
        }        
    }

    public void SetWorldBossData()
    {
        // With no result, both sub-panels are left as they were.
        if (PvpDataCenter.worldBossBattleResult == null)
        {
            UnityEngine.Debug.LogError("There is no worldBoss battle resutl");
            return;
        }

        //第一数据判定依据：lastkill是否击杀即可   
        if (PvpDataCenter.worldBossBattleResult.lastkill == 0)
        {
            rewardPanel.OnOpenPanel();
            killPanel.OnClosePanel();
        }
        else
        {
            killPanel.OnOpenPanel();
            rewardPanel.OnClosePanel();
        }
    }
}
