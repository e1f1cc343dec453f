/*
 * Popup for a single day's item. _OnOpen expects an ActivityItemBean and an ActivityList as its
 * first two arguments. It shows the progress text and rewards and picks one of three buttons by
 * rewardState. Claiming sends the reward request and closes the popup.
 */
using UnityEngine;

public class UIOperationDayDetail : UIPanelCtrlBase
{
    
    public UILabel noticeLabel;
    public AwardGridCtrl rewardGrid;
    private ActivityItemBean activityItemBean;
    public UIButton3 rewardBtn;
    public UIButton3 nooverBtn;
    public UIButton3 overBtn;
    private ActivityList activityList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj == null || obj.Length == 0)
        {
            return;
        }

        activityItemBean = obj[0] as ActivityItemBean;
		activityList = obj [1] as ActivityList;
        // If either argument is missing or of the wrong type, the panel keeps its previous
        // contents.
        if (activityItemBean == null || activityList==null )
        {
            return;
        }



        noticeLabel.text = OperationActivityDataCenter.GetProgressText(activityItemBean);

        rewardGrid.ShowAwards(activityItemBean.itemRewardList);

        // State 0 shows not-finished, 1 claim and 2 finished; other values leave the buttons as
        // they were.
        if (activityItemBean.rewardState == 0)
        {
            rewardBtn.gameObject.SetActive(false);
            nooverBtn.gameObject.SetActive(true);
            overBtn.gameObject.SetActive(false);
        }
        else if (activityItemBean.rewardState == 1)
        {
            rewardBtn.gameObject.SetActive(true);
            nooverBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(false);
        }
        else if (activityItemBean.rewardState == 2)
        {
            rewardBtn.gameObject.SetActive(false);
            nooverBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(true);
        }
    }

    public void OnRewardBtnClick()
    {
        ActivityCGMessage.CG_Get_ActivityReward(activityList.activityId, activityItemBean.activityItemId, 1);

        // Closes right after sending, without waiting for a server reply.
        CloseClick();
    }

    public void OnClick()
    {
        CloseClick();
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }
}
