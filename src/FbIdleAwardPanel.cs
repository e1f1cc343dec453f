/*
 * Shows idle award items. Opening registers Refresh for HangUpRefresh and sends the hook info
 * request, and closing removes the callback. Refresh shows HangUpDataCenter's award items and
 * enables the get button only when there is at least one. OnGetAward calls
 * HangUpDataCenter.GetItem and then closes the panel.
 */
using UnityEngine;


public class FbIdleAwardPanel : UIPanelCtrlBase
{
    public AwardGridCtrl awardGrid;
    public UIScrollView awardScrollView;
    public UIButton3 getBtn;

    protected override void _OnOpen(params object[] objs)
    {
        DynamicDataCenter.RequestData(EmDataType.HangUpRefresh, Refresh, true);
        WarCGMessage.CG_On_Hook_Info(true);
    }

    protected override void _OnResume()
    {
    }

    protected override void _OnPause()
    {
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.HangUpRefresh, Refresh);
    }

    protected override void OnFinished()
    {
    }

    public override void ClearLogicRef()
    {
    }

    /// <summary>
    /// 通过判断物品列表确定刷新界面
    /// </summary>
    public void Refresh(params object[] pars)
    {
        // The button state depends on the item count, while the grid is given the list even when
        // it is empty.
        bool tf = HangUpDataCenter.getInstance().awardItems.Count > 0;

        awardGrid.ShowAwards(HangUpDataCenter.getInstance().awardItems);
        // The scroll view is reset after the grid is filled so it fits the new content.
        awardScrollView.ResetPosition();
        getBtn.SetState(tf);

    }

    public void OnGetAward()
    {
        HangUpDataCenter.GetItem();
        // The panel closes right after GetItem, without waiting for any reply.
        CloseClick();
    }


}
