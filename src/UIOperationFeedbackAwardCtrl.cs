/*
 * Grid cell for one feedback day: shades the cell when the day is not open, shows the day text
 * and, when present, the reward.
 */
using UnityEngine;

public class UIOperationFeedbackAwardCtrl : UISuperGridItemCtrl
{
    public FeedbackGridBean feedbackGridBean;
    public GameObject imgShade;
    public AwardCtrl awardCtrl;
    public UILabel labDay;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        feedbackGridBean = data.mDataBase as FeedbackGridBean;
        imgShade.SetActive(!feedbackGridBean.isOpen);
        labDay.text = feedbackGridBean.day;
        // Without rewardData, awardCtrl keeps whatever it showed before.
        if (feedbackGridBean.rewardData != null)
        {
            SetRewardData(feedbackGridBean.rewardData);
        }
    }
 
    public void SetRewardData(RewardData reward, bool isShowItemName = false)
    {
        // Shows the award control, then binds the reward with both display flags false and a zero
        // float.
        awardCtrl.gameObject.SetActive(true);
        awardCtrl.SetRewardData(reward, false, false, 0f);
    }
}
