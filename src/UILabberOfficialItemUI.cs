/*
 * Grid item for one rank-tier reward. It shows the tier's rank picture and two reward icons, and
 * sets the background height from the tier's condition value.
 */
using UnityEngine;

public class UILabberOfficialItemUI : UISuperGridItemCtrl
{
    //级别图片
    public UITextureCtrl rankIconCtrl;
    //奖品
    public UIIconCtrl awardCtrl1;
    public UIIconCtrl awardCtrl2;
    //背景大小
    public UIWidget    bgWidget;

    LadderMatchRewardData rewardTemplate;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        rewardTemplate = data.mDataBase as LadderMatchRewardData;
        if (rewardTemplate != null)
        {
            //奖品区域占用高度 = 150 + (7 - 段位条件)*16
            bgWidget.height = 150 + (7 - rewardTemplate.localData.rewardConditions) * 16;
            // The dan template is looked up by the condition value. If none is found, the rank
            // texture is left unchanged.
            LadderDanTemplateVO danVo = LadderDanTemplateVODataCenter.GetTemplateVO(rewardTemplate.localData.rewardConditions, true);
            if (danVo != null)
            {
                rankIconCtrl.SetTexture(danVo.ladderPicture);
            }
            RefreshIcon(rewardTemplate.localData.rewardType1,rewardTemplate.localData.rewardID1,rewardTemplate.localData.rewardNum1,awardCtrl1);
            RefreshIcon(rewardTemplate.localData.rewardType2, rewardTemplate.localData.rewardID2, rewardTemplate.localData.rewardNum2, awardCtrl2);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Type 0 marks an empty slot, so its icon is hidden.
    /// </summary>
    void RefreshIcon(int itemType, int itemId, int itemcount, UIIconCtrl icon)
    {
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
}
