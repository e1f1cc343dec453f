/*
 * Shows the ladder rank reward list in the order it was given, with no sorting by state, and shows
 * the player's ranking number, or "0" when there is no match info. The grid is cleared before it
 * is refilled.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILabberRankRewardChildPage : MonoBehaviour
{
    //列表
    public UISuperGrid rewardGrid;
    public GameObject goItem;
    //我的排名
    public UILabel lblMyOfficial;

    //显示
    public void Show(List<LadderMatchRewardData> list)
    {
        this.gameObject.SetActive(true);

        rewardGrid.ClearObjList();
        rewardGrid.SetInfoList<LadderMatchRewardData>(list, goItem);

        if (LadderDataCenter.GetLadderMatchInfo() != null)
        {
            lblMyOfficial.text =LadderDataCenter.GetLadderMatchInfo().ranking.ToString();
        }
        else
        {
            lblMyOfficial.text = "0";
        }
    }


    public void Hidden()
    {
        this.gameObject.SetActive(false);
    }

}
