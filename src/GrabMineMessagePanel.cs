/*
 * Runs the two-tab mine log window. Choosing a tab shows its page, registers that page's callback
 * with DynamicDataCenter, removes the other page's callback, and then asks the server for log 1 or
 * 2. UpdateMyMsgPanel and UpdateOtherMsgPanel sort the entries newest first and give them to the
 * page's grid. The empty-state tip object is shared by both pages, and closing removes both
 * callbacks.
 */
using UnityEngine;
using System;

public class GrabMineMessagePanel : UIPanelCtrlBase
{
    public const int TAB_INDEX_MYMAIL_PAGE = 0;
    public const int TAB_INDEX_OTHERMAIL_PAGE = 1;

    //顶部tab选择按钮
    public UITabCtrl uitabCtrl;

    //page1
    //我的矿区遭遇战记录
    public GameObject myMsgPage;
    public UISuperGrid myMsgGrid;
    public GameObject prefabmyMsgItem;

    //page2
    //其他
    public GameObject otherMsgPage;
    public UISuperGrid otherMsgGrid;
    public GameObject prefabOtherMsgItem;

    //当前选择的tab
    private int curSelTab;

    public GameObject tipsObj;

    protected override void _OnOpen(params object[] obj)
    {
        // Reset to -1 so that selecting tab 0 on every open is not ignored by OnTabSelected as a
        // repeat.
        curSelTab = -1;
        tipsObj.SetActive(false);
        uitabCtrl.SelectTab(TAB_INDEX_MYMAIL_PAGE);
    }

    public void OnTabSelected(int select)
    {
        // Re-selecting the current tab does nothing, so no second request is sent for it.
        if (curSelTab == select)
            return;

        curSelTab = select;

        if (curSelTab == TAB_INDEX_MYMAIL_PAGE)
            OnOpenMyMsgPanel();

        if (curSelTab == TAB_INDEX_OTHERMAIL_PAGE)
            OnOpenOtherMsgPanel();
    }

    /// <summary>
    /// 打开我的邮件页面
    /// </summary>
    private void OnOpenMyMsgPanel()
    {
        myMsgPage.SetActive(true);
        otherMsgPage.SetActive(false);

        RequestDataFromDataCenter(TAB_INDEX_MYMAIL_PAGE, true);
        // Index 1 is the other-mail page; its callback is removed so that replies for it no longer
        // reach that hidden grid.
        RequestDataFromDataCenter(1, false);

        // Argument 1 asks for this page's log; OnOpenOtherMsgPanel sends 2 instead.
        MineCGMessage.CG_Mine_LogData(1);
    }

    /// <summary>
    /// 打开其他邮件页面
    /// </summary>
    private void OnOpenOtherMsgPanel()
    {
        myMsgPage.SetActive(false);
        otherMsgPage.SetActive(true);

        RequestDataFromDataCenter(TAB_INDEX_MYMAIL_PAGE, false);
        RequestDataFromDataCenter(1, true);

        MineCGMessage.CG_Mine_LogData(2);
    }

    /// <summary>
    /// 从数据中心申请数据
    /// </summary>
    private void RequestDataFromDataCenter(int type, bool isrequest)
    {
        // type is a tab index. isrequest true registers that page's refresh callback and false
        // removes it; values other than 0 and 1 do nothing.
        if (type == TAB_INDEX_MYMAIL_PAGE)
        {
            if (isrequest)
                DynamicDataCenter.RequestData(EmDataType.GrabMyMail, UpdateMyMsgPanel);
            else
                DynamicDataCenter.RemoveCallBack(EmDataType.GrabMyMail, UpdateMyMsgPanel);
        }
        if (type == TAB_INDEX_OTHERMAIL_PAGE)
        {
            if (isrequest)
                DynamicDataCenter.RequestData(EmDataType.GrabOtherMail, UpdateOtherMsgPanel);
            else
                DynamicDataCenter.RemoveCallBack(EmDataType.GrabOtherMail, UpdateOtherMsgPanel);
        }
    }

    /// <summary>
    /// 回调刷新我的邮件页面
    /// </summary>
    /// <param name="objs"></param>
    private void UpdateMyMsgPanel(params object[] objs)
    {
        // A call with no arguments is replaced by a newly constructed message, so the
        // null-or-empty check below decides whether the tip shows.
        GC_Mine_MyLog_Msg mymsg = ((objs == null || objs.Length == 0) ? new GC_Mine_MyLog_Msg() : (GC_Mine_MyLog_Msg)objs[0]);
        if (mymsg.logList == null || mymsg.logList.Count == 0)
        {
            //暂时没有数据
            tipsObj.SetActive(true);
        }
        else
        {
            tipsObj.SetActive(false);
            mymsg.logList.Sort(LogListSortByTime);
        }
        
        // The grid is updated in both cases, including with a null or empty list.
        myMsgGrid.SetInfoList<MineLogData>(mymsg.logList, prefabmyMsgItem);
    }

    /// <summary>
    /// 回调刷新其他邮件页面
    /// </summary>
    /// <param name="objs"></param>
    private void UpdateOtherMsgPanel(params object[] objs)
    {
        GC_Mine_MyLog_Msg othermsg = ((objs == null || objs.Length == 0) ? new GC_Mine_MyLog_Msg() : (GC_Mine_MyLog_Msg)objs[0]);
        if (othermsg == null || othermsg.logList == null || othermsg.logList.Count == 0)
        {
            //暂时没有数据
            tipsObj.SetActive(true);
        }
        else
        {
            tipsObj.SetActive(false);
            othermsg.logList.Sort(LogListSortByTime);
        }

        otherMsgGrid.SetInfoList<MineLogData>(othermsg.logList, prefabOtherMsgItem);
    }

    private int LogListSortByTime(MineLogData x, MineLogData y)
    {
        // Sorts in descending order of creation time. With x at 100 and y at 200 the result is
        // 100, which places the newer y first.
        return y.createTime - x.createTime;
    }

    protected override void _OnClose()
    {
        // Both callbacks are removed whichever tab was open, since either one may be registered.
        base._OnClose();

        RequestDataFromDataCenter(TAB_INDEX_MYMAIL_PAGE, false);
        RequestDataFromDataCenter(1, false);
    }
}
