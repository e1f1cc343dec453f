/*
 * Month-and-week activity page hosted inside a parent panel. OnOpen takes the activity data as its
 * first argument and closes itself if that is missing or of another type. It then fills the grid
 * with one item per activity bean and starts the end countdown. When the countdown ends, it asks
 * the server again, for the resident activity of that type or for the activity detail.
 */
using UnityEngine;

public class UIOperationMonthAndWeekPanel : UIOperationActivityTemplate
{
    // 活动条目列表
    public UISuperGrid itemsGrid;
    public OperationConditionMonthAndWeekItem activityItemTemp;

    #region overridden methods
    public override void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
    {
        base.OnOpen(parentPanel, obj);
        if (obj == null || obj.Length == 0)
        {
            OnClose();
            return;
        }
        OperationActiviyData activity = obj[0] as OperationActiviyData;
        if (activity == null)
        {
            OnClose();
            return;
        }
        activityData = activity;
        Init();
    }

    public override void OnClose()
    {
        base.OnClose();
        activityData = null;
    }
    #endregion

    public override void Init()
    {
        base.Init();
        itemsGrid.SetInfoList<ActivityItemBean>(activityData.activityItemDetail.activityItemBeanList, activityItemTemp.gameObject);        
        if (countDownTimer != null)
        {
            countDownTimer.StartCountDown(
                activityData.activityItemDetail.endTime - SystemDataCenter.GetServerTime(),
                gameObject,
                "endTimer");
        }
    }

    void endTimer()
    {
        // With activityId -1, the refresh is requested by activity type instead of by id.
        if (activityData.activityListData.activityId == -1)
        {
            ActivityCGMessage.CG_Resident_Activity(activityData.activityListData.activityType, true);
        }
        else
        {
            ActivityCGMessage.CG_Show_ActivityDetail(activityData.activityListData.activityId, true);
            // For modelType 2, the red point mode for this activity is also updated with 0.
            if (activityData.activityListData.modelType == 2)
            {
                RedPointManager.GetInstance().OperationActiviyModeExchange(activityData.activityListData.activityId, 0);
            }
        }
    }
}
