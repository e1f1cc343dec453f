/*
 * Grid item for one honor reward. It shows the reward condition, up to three reward icons and the
 * button that matches the reward's claim state. Clicking claims this single reward when its state
 * is 1, shows a tip when it is 0 and does nothing when it is -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILabberHonorRewardItemUI : UISuperGridItemCtrl
{
    //奖品
    public UIIconCtrl iconCtrl1;
    public UIIconCtrl iconCtrl2;
    public UIIconCtrl iconCtrl3;
    //积分条件
    public UILabel    lblMoney;

    //显示 领取按钮
    public GameObject btnShow;
    public GameObject btnGot;
    public GameObject btnCanGet;

    //reward item
    LadderMatchRewardData rewardTemplate;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        // If the data is not a LadderMatchRewardData, rewardTemplate stays null. The item's
        // widgets are left as they were, and OnExchangeClick returns early.
        rewardTemplate = data.mDataBase as LadderMatchRewardData;
        if (rewardTemplate != null)
        {
            lblMoney.text = rewardTemplate.localData.rewardConditions.ToString();
            RefreshIcon(rewardTemplate.localData.rewardType1, rewardTemplate.localData.rewardID1, rewardTemplate.localData.rewardNum1, iconCtrl1);
            RefreshIcon(rewardTemplate.localData.rewardType2, rewardTemplate.localData.rewardID2, rewardTemplate.localData.rewardNum2, iconCtrl2);
            RefreshIcon(rewardTemplate.localData.rewardType3, rewardTemplate.localData.rewardID3, rewardTemplate.localData.rewardNum3, iconCtrl3);

            //领取状态； 0 = 不能领取,需要的 勋章没有达到 ; 1 = 可以领取; -1 代表 已经领取了 
            btnCanGet.SetActive(rewardTemplate.getState == 1);
            btnShow.SetActive(rewardTemplate.getState == 0);
            btnGot.SetActive(rewardTemplate.getState == -1);

        }
        else
        {
            return;
        }
    }
    void RefreshIcon(int itemType, int itemId, int itemcount, UIIconCtrl icon)
    {
        // Type 0 marks an empty reward slot, so its icon is hidden.
        if (itemType != 0)
        {
            icon.gameObject.SetActive(true);

            icon.SetInfo(itemId,
            itemType, -1, null, true);//Reward_Show

            // The count is formatted by MUtils.FormatNumber.
            icon.lblNumber.text = MUtils.FormatNumber(itemcount);

        }
        else
        {
            icon.gameObject.SetActive(false);
        }
    }

    //兑换奖励
    public void OnExchangeClick()
    {
        if (rewardTemplate==null)
        {
            return;
        }
        //可以领取
        if (rewardTemplate.getState == 1)
        {
            List<int> lsIds = new List<int>();
            // A list with one entry lets this reuse the same request that the claim-all button
            // sends.
            lsIds.Add(rewardTemplate.localData.ladderRewardID);
            LadderMatchCGMessage.CG_Ladder_Match_Get_Reward(lsIds);
        }
        else if (rewardTemplate.getState == 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("LadderMatch_Not_Medal"));
        }
    }

}
