/*
 * Shows the ladder honor reward list and the player's daily medal count, and handles the claim-all
 * button. The list is reordered so that claimable rewards (state 1) come first, then unreached
 * ones (0), then claimed ones (-1). Entries with any other state are dropped.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILabberHonorRewardChildPage : MonoBehaviour
{
    //列表
    public UISuperGrid rewardGrid;
    public GameObject goItem;
    //我的当前勋章
    public UILabel  lblMyHonorCount;

    public  void  Show( List<LadderMatchRewardData> list )
    {
        this.gameObject.SetActive(true);
        //待领取的
        List<LadderMatchRewardData> tmp = new  List<LadderMatchRewardData>(list.Count);
        foreach (LadderMatchRewardData j in list)
        {
            if (j.getState==1)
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
        rewardGrid.SetInfoList<LadderMatchRewardData>(tmp, goItem);
        //设置我的勋章
        if (LadderDataCenter.GetLadderMatchInfo() != null)
        {
            // Shows medalDay when match info exists and "0" otherwise.
            lblMyHonorCount.text = LadderDataCenter.GetLadderMatchInfo().medalDay.ToString();
        }
        else
        {
            lblMyHonorCount.text = "0";
        }
    }
    public  void  Hidden()
    {
        this.gameObject.SetActive(false);
    }
    //全部领取 ，不区分当前日期
    public  void  OnAllGetClick()
    {
        // Reward group 1 is used here, while the promotion page uses 2. All claimable IDs go out
        // in one request, and an empty list shows a tip instead.
        List<int> lsIds = LadderDataCenter.GetCurCanGetReward(1);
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
