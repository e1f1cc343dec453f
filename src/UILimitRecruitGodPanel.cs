/*
 * Lists the limited recruit heroes along with the lucky reward, the event title and the remaining
 * time. Opening the panel sends the detail request and subscribes RefreshPanel to the resulting
 * data; closing it unsubscribes, so refreshes only happen while the panel is open.
 */
using UnityEngine;

public class UILimitRecruitGodPanel: UIPanelCtrlBase
{
    public UISuperGrid godHeroGrid;
    public GameObject godHeroPrefab;


    //倒计时
    public UICountDownTimer remainTimeCtrl;
    //运营活动显示节日
    public UILabel lblOperationTitle;
    //【幸运必得】奖励
    public AwardCtrl luckyAwardCtrl;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        ActivityCGMessage.CG_Show_NewLimitRecruitDetail(true);
        DynamicDataCenter.RequestData(EmDataType.OperationActivity_NEWLIMITRECRUIT, RefreshPanel, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivity_NEWLIMITRECRUIT, RefreshPanel);
    }

    void RefreshPanel(params object[] paras)
    {
        //【幸运必得】奖励
        luckyAwardCtrl.SetRewardData(LimitGodHeroDataCenter.GetLuckGiftReward());
        //运营活动显示节日
        lblOperationTitle.text = LimitGodHeroDataCenter.GetActivityDes();
        //Hero列表
        godHeroGrid.SetInfoList<NewLimitRecruitHeroBean>(LimitGodHeroDataCenter.GetNewLimitHeroList(), godHeroPrefab);
        //倒计时
        remainTimeCtrl.StartCountDown(LimitGodHeroDataCenter.GetCountDownTime(), null, string.Empty, UICountDownTimer.TimerType.SystemTime);
    }

    #region UI回调函数

    public void OnGoToRecruitBtnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/RecruitUIpanel");
    }
    #endregion

}
