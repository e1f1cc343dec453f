/*
 * Grid item for one promotion reward. It shows the dan picture for the reward's condition and up
 * to three reward icons. The reward's state picks between a claimed marker and a claim button. The
 * button is enabled only when the state is 1, and clicking it sends a claim request for this
 * reward's ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILabberPromotionRewardItemUI : UISuperGridItemCtrl
{
    //级别图片
    public UITextureCtrl rankImgCtrl;
    //奖品
    public UIIconCtrl iconCtrl1;
    public UIIconCtrl iconCtrl2;
    public UIIconCtrl iconCtrl3;

    public UIButton3  btnGet;
    public GameObject btnGot;

    LadderMatchRewardData rewardTemplate;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        rewardTemplate = data.mDataBase as LadderMatchRewardData;
        if (rewardTemplate != null)
        {
            // If no dan template matches the condition, the rank texture is left unchanged.
            LadderDanTemplateVO danVo = LadderDanTemplateVODataCenter.GetTemplateVO(rewardTemplate.localData.rewardConditions, true);
            if (danVo != null)
            {
                rankImgCtrl.SetTexture(danVo.ladderPicture);
            }
            // Any negative state shows the claimed marker. A state of 0 or more shows the claim
            // button instead.
            btnGot.SetActive(!(0 <= rewardTemplate.getState));
            btnGet.gameObject.SetActive(0 <= rewardTemplate.getState);
            

            // A state of 0 still shows the button but disables it, so only state 1 can be clicked.
            btnGet.isEnabled = (1 == rewardTemplate.getState);

            RefreshIcon(rewardTemplate.localData.rewardType1, rewardTemplate.localData.rewardID1, rewardTemplate.localData.rewardNum1, iconCtrl1);
            RefreshIcon(rewardTemplate.localData.rewardType2, rewardTemplate.localData.rewardID2, rewardTemplate.localData.rewardNum2, iconCtrl2);
            RefreshIcon(rewardTemplate.localData.rewardType3, rewardTemplate.localData.rewardID3, rewardTemplate.localData.rewardNum3, iconCtrl3);
        }
        else
        {
            return;
        }
    }
    void RefreshIcon(int itemType, int itemId, int itemcount, UIIconCtrl icon)
    {
        // Type 0 marks an empty slot, so its icon is hidden.
        if (itemType != 0)
        {
            icon.gameObject.SetActive(true);

            icon.SetInfo(itemId,
            itemType, -1, null, true);//Reward_Show

            icon.lblNumber.text = MUtils.FormatNumber(itemcount);

        }
        else
        {
            icon.gameObject.SetActive(false);
        }
    }

    //兑换
    public void OnGetClick()
    {
        if (rewardTemplate == null)
        {
            return;
        }
        //不可领取
        if (rewardTemplate.getState != 1)
        {
            return;
        }
        List<int> lsIds = new List<int>();
        lsIds.Add(rewardTemplate.localData.ladderRewardID);
        LadderMatchCGMessage.CG_Ladder_Match_Get_Reward(lsIds);
    }
}
