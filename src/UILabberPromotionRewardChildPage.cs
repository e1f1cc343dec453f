/*
 * Shows the ladder promotion reward list and the player's current dan, and handles the claim-all
 * button. Like the honor page, it orders rewards as claimable (1), then unreached (0), then
 * claimed (-1), and drops any other state. Unlike the honor page, it clears the grid before
 * filling it. The dan label adds the ranking only when the player is ranked.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILabberPromotionRewardChildPage : MonoBehaviour {
    //列表
    public UISuperGrid rewardGrid;
    public GameObject goItem;
    //我的当前段位
    public UILabel lblMyOfficial;

    public void Show(List<LadderMatchRewardData> list)
    {
        this.gameObject.SetActive(true);
        //待领取的
        List<LadderMatchRewardData> tmp = new List<LadderMatchRewardData>(list.Count);
        foreach (LadderMatchRewardData j in list)
        {
            if (j.getState == 1)
            {
                tmp.Add(j);
            }
        }
        foreach (LadderMatchRewardData j in list)
        {
            if (j.getState == 0)
            {
                tmp.Add(j);
            }
        }
        foreach (LadderMatchRewardData j in list)
        {
            if (j.getState == -1)
            {
                tmp.Add(j);
            }
        }
        // The grid is cleared first so that no items from an earlier Show remain.
        rewardGrid.ClearObjList();
        rewardGrid.SetInfoList<LadderMatchRewardData>(tmp, goItem);
        //设置我的段位
        if (LadderDataCenter.GetMyDanVO() != null)
        {
            //未上榜 ， 说明当前是 0
            if (0 < LadderDataCenter.GetLadderMatchInfo().ranking)
            {
                // When the ranking is above 0, the label reads "dan name(rank text)", with the
                // ranking formatted into the localized LadderMatch_Rank string.
                lblMyOfficial.text = string.Format("{0}({1})", StormLocalization.Get(LadderDataCenter.GetMyDanVO().ladderNameID), string.Format(StormLocalization.Get("LadderMatch_Rank"), LadderDataCenter.GetLadderMatchInfo().ranking));
            }
            else
            {
                lblMyOfficial.text = StormLocalization.Get(LadderDataCenter.GetMyDanVO().ladderNameID);
            }
        }
        else
        {
            // With no dan, the player is shown as not having joined the competition.
            lblMyOfficial.text = StormLocalization.Get("Labber_Not_Join_Competition");
        }
    }

    public void Hidden()
    {
        this.gameObject.SetActive(false);
    }
    //全部领取 ，不区分当前日期
    public void OnAllGetClick()
    {
        // Reward group 2 selects promotion rewards, while the honor page uses 1. An empty list
        // shows a tip instead of sending a request.
        List<int> lsIds = LadderDataCenter.GetCurCanGetReward(2);
        if (0 < lsIds.Count)
        {
            LadderMatchCGMessage.CG_Ladder_Match_Get_Reward(lsIds);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("LabberHonor_Not_Get_Award"));
        }
    }
}
