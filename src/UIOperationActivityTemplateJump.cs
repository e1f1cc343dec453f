/// <summary>
/// Shows an activity whose action is a jump to another place in the game. OnOpen checks and stores
/// the OperationActiviyData given first, and flags activity types 31 and 27 before calling Init,
/// which needs that flag. For those types Init hides the countdown; otherwise it starts the
/// countdown toward activityJumpDetail.endTime. OnJumpClick passes the detail's jumpTo target to
/// OperationActivityDataCenter.Jump.
/// </summary>
public class UIOperationActivityTemplateJump : UIOperationActivityTemplate
{
    bool isSpecialActivity;

    public override void OnOpen(UIPanelCtrlBase parentPanel,params object[] obj)
    {
        base.OnOpen(parentPanel,obj);

        if (obj == null || obj.Length == 0)
        {
            OnClose();
            return;
        }
        OperationActiviyData data = obj[0] as OperationActiviyData;
        if (data == null)
        {
            OnClose();
            return;
        }

        activityData = data;

        isSpecialActivity = data.activityListData.activityType == 31
            || data.activityListData.activityType == 27;

        Init();
    }

    public override void OnClose()
    {
        base.OnClose();

        activityData = null;
    }

    public override void Init()
    {
        base.Init();

        if (isSpecialActivity)
        {
            countDownTimer.gameObject.SetActive(false);
        }
        else
        {
            countDownTimer.gameObject.SetActive(true);
            long endTime = activityData.activityJumpDetail.endTime - SystemDataCenter.GetServerTime();
        countDownTimer.StartCountDown(endTime,gameObject,"endTimer",UICountDownTimer.TimerType.SystemTime);
        countDownTimer.SetShowTimeFunc(ShowTimeLabel);
    }
    }

    public void OnJumpClick()
    {
        OperationActivityDataCenter.Jump(activityData.activityJumpDetail.jumpTo);
    }
}
