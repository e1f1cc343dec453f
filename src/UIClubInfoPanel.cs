/*
 * Hosts five club tab pages and keeps at most one of them open through OnTabSelected. _OnOpen
 * resets the selection and opens the tab given as the single argument, or the detail tab. It then
 * registers callbacks for the player's club job data, for boss item distribution and for the
 * applicant list. Those callbacks update which tab buttons show, pop a success tip and update the
 * applicant badge. _OnClose removes every callback it added and closes all pages.
 */
using UnityEngine;

public class UIClubInfoPanel : UIPanelCtrlBase
{
    public const int TAB_INDEX_DETAIL_PAGE = 0;     //详情页
    public const int TAB_INDEX_MEMBER_PAGE = 1;     //成员页
    public const int TAB_INDEX_CHECK_PAGE = 2;      //审批页
    public const int TAB_INDEX_LOG_PAGE = 3;        //宾客名录
    public const int TAB_INDEX_WAEWHOUSE_PAGE = 4;  //会社仓库

    public UITabCtrl tabCtrl;//详情、成员、审核、日志按钮
    public UIClubInfoDetailPage detailPage;//详情页
    public UIClubInfoMemberPage memberPage;//成员页
    public UIClubInfoCheckPage checkPage;//审批页
    public UIClubInfoLogPage logPage;//日志页
    public ClubBossWarehousePage warehousePage;//会社仓库页
    public GameObject objCheckCount;   //申请人数
    public UILabel lblCheckCount;
    /// <summary>
    /// Local positions for the log and warehouse tab buttons. UpdateCheckPrivilege moves those
    /// buttons between these slots when the check tab is hidden.
    /// </summary>
    public static Vector3 logCellButtonPos1 = new Vector3(410, -20, 0);
    public static Vector3 logCellButtonPos2 = new Vector3(410, -120, 0);
    public static Vector3 logCellButtonPos3 = new Vector3(410, -220, 0);
    public UITextureCtrl roleImage;
    /// <summary>
    /// Index of the open page, or -1 right after _OnOpen. OnTabSelected uses it to skip reselecting
    /// the same tab.
    /// </summary>
    private int curSelTab;

    protected override void _OnOpen(params object[] obj)
    {
        //打开面板，新面板刷新页面时的相关操作
        curSelTab = -1;

        // One argument is taken as the tab index and must be a boxed int, otherwise the cast
        // throws. Any other argument count opens the detail tab.
        if (obj.Length == 1)
        {
            tabCtrl.SelectTab((int) obj[0]);
        }
        else
        {
            tabCtrl.SelectTab(TAB_INDEX_DETAIL_PAGE);
        }
        DynamicDataCenter.RequestData(EmDataType.CLUB_PERSONAL_INFO, UpdateCheckPrivilege, true);
        DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_FENFAITEM, OnDistributeItemSuccess, true);
        // The handler is subscribed before the request so that the reply updates the applicant
        // badge.
        ClubDataCenter.applyClubMemberReceivedCallBack += UpdateClubMemberGridUI;
        ClubDataCenter.RequestApplyClubMemberInfo(false);
        if (ClubDataCenter.IsClubFunctionOpened((int)EmClubFunctionID.Fight))
        {
            ClubWarDataCenter.RequestClubWarMemberData();
        }
        if (roleImage != null)
        {
            roleImage.SetTexture(9000046);
        }
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PERSONAL_INFO, UpdateCheckPrivilege);
        DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_FENFAITEM, OnDistributeItemSuccess);
        ClubDataCenter.applyClubMemberReceivedCallBack -= UpdateClubMemberGridUI;
        // Each page is closed so that pages such as the log and member pages drop their own data
        // callbacks.
        detailPage.CloseThisPanel();
        memberPage.CloseThisPanel();
        checkPage.CloseThisPanel();
        logPage.CloseThisPanel();
        warehousePage.CloseThisPanel();
    }

    void UpdateClubMemberGridUI(params object[] obj)
    {
        // The badge is hidden when nobody has applied. Otherwise it shows the count, for example
        // "3" for three pending applications.
        objCheckCount.SetActive(ClubDataCenter.applyClubMemberList.Count != 0);
        lblCheckCount.text = ClubDataCenter.applyClubMemberList.Count.ToString();
    }

    void UpdateCheckPrivilege(params object[] objs)
    {
        // Only a job template with agree equal to 1 shows the check tab. For any other value the
        // log button moves up to logCellButtonPos1 (y -20) and the warehouse button to
        // logCellButtonPos2 (y -120), filling the freed slot.
        tabCtrl.cellList[TAB_INDEX_CHECK_PAGE].gameObject.SetActive(ClubDataCenter.myJobTempData.agree == 1);
        tabCtrl.cellList[TAB_INDEX_LOG_PAGE].transform.localPosition = ClubDataCenter.myJobTempData.agree == 1 ? logCellButtonPos2 : logCellButtonPos1;
        tabCtrl.cellList[TAB_INDEX_WAEWHOUSE_PAGE].transform.localPosition = ClubDataCenter.myJobTempData.agree == 1 ? logCellButtonPos3 : logCellButtonPos2;
    }
    private void OnDistributeItemSuccess(params object[] paras)
    {
        // A positive CurSellCount marks a pending distribution. Resetting it to -1 means the tip
        // shows once for that count.
        if (ClubBossDataCenter.CurSellCount > 0)
        {
            ClubBossDataCenter.CurSellCount = -1;
            UIPopTipsManager.PopText(StormLocalization.Get("Club_SendItemSuccess"), true, "ffffff");
        }
    }
    public void OnTabSelected(int select)
    {
        if (curSelTab == select) return;
        curSelTab = select;

        // -1 closes every page, and since no branch below matches -1, nothing opens.
        if (curSelTab == -1)
        {
            detailPage.CloseThisPanel();
            memberPage.CloseThisPanel();
            checkPage.CloseThisPanel();
            logPage.CloseThisPanel();
            warehousePage.CloseThisPanel();
        }

        // Each branch opens one page and closes the other four. An index outside 0 to 4 (other
        // than -1) only updates curSelTab and leaves the pages as they were.
        if (curSelTab == TAB_INDEX_DETAIL_PAGE)
        {
            detailPage.OpenThisPanel();
            memberPage.CloseThisPanel();
            checkPage.CloseThisPanel();
            logPage.CloseThisPanel();
            warehousePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_MEMBER_PAGE)
        {
            detailPage.CloseThisPanel();
            memberPage.OpenThisPanel();
            checkPage.CloseThisPanel();
            logPage.CloseThisPanel();
            warehousePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_CHECK_PAGE)
        {
            detailPage.CloseThisPanel();
            memberPage.CloseThisPanel();
            checkPage.OpenThisPanel();
            logPage.CloseThisPanel();
            warehousePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_LOG_PAGE)
        {
            detailPage.CloseThisPanel();
            memberPage.CloseThisPanel();
            checkPage.CloseThisPanel();
            logPage.OpenThisPanel();
            warehousePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_WAEWHOUSE_PAGE)
        {
            detailPage.CloseThisPanel();
            memberPage.CloseThisPanel();
            checkPage.CloseThisPanel();
            logPage.CloseThisPanel();
            warehousePage.OpenThisPanel();
        }
    }
}
