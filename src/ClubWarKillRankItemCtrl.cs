/*
 * Fills one kill ranking row with a player's name and hero kill count, taken at the given index
 * from a list that must be a List<KillHeroInfo>.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubWarKillRankItemCtrl : UIDynamicListItemCtrlBase
{
    [Tooltip("玩家名称")]
    public UILabel nameLabel;

    [Tooltip("击杀数")]
    public UILabel killNumLabel;
    
    public override void SetData(int index, object dataList)
    {
        List<KillHeroInfo> infoList = dataList as List<KillHeroInfo>;
        KillHeroInfo info = infoList[index];

        nameLabel.text = info.name;
        killNumLabel.text = info.killHeroCount.ToString();
    }
}
