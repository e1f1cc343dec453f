/*
 * On open, fills the grid with the current boss info's donor list and shows the tip label only
 * when that list is empty; closing just defers to the base panel.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// 军团捐助排行
/// </summary>
public class ClubWorldBossDonatePanel : UIPanelCtrlBase
{
    public UISuperGrid resetInfoGird;
    public GameObject resetInfoItemGo;
    public UILabel lblRestTips;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        lblRestTips.gameObject.SetActive(ClubBossDataCenter.clubBossInfo.roleDonateList.Count <= 0);
        resetInfoGird.SetInfoList<DonateRank>(ClubBossDataCenter.clubBossInfo.roleDonateList, resetInfoItemGo, false);
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }
}
