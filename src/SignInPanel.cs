/*
 * Drives the sign-in window, which shows either a seven-day page or a 30-day page with normal and
 * luxury columns. The page depends on how many records SignInLogic.signInDataList holds. Opening,
 * and resuming after a pause, call SignInLogic.OnPanelOpened, and SetPanelData (also reached
 * through RefreshPanel) fills the visible page. Each page waits to scroll until its UIAnimManager
 * finishes, using a one-shot playOverCallBack. OnSignInSucceed queues the signed day's rewards in
 * CommonRewardPanel and shows the hero panel first when the reward is a new hero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary> 
/// Sign in panel.
/// </summary>
public class SignInPanel : UIPanelCtrlBase
{

    #region public members
    /// <summary>
    /// Set on open and cleared on close, so it is non-null only while the panel is open.
    /// </summary>
    public static SignInPanel instance;
    public SignIn7DaysItemCtrl[] days7ItemArray = new SignIn7DaysItemCtrl[7];
    public GameObject sevenDaysPage;
    public UILabel daysIn7;
    public GameObject secondDayReward;
    public GameObject seventhDayReward;
    public UIGrid sevenDaysGrid;
    public UIScrollView sevenDaysScrollView;
    public UIAnimManager sevenDayAnima;

    public GameObject thirthyDaysPage;
    public UILabel daysIn30;
    public UISuperGrid thirtyDaysGrid;
    public GameObject prefab30DaysItemCtrl;
    public UITabCtrl tabCtrl;
    public UIItemDetailTipsPanel myItemTipPanel;
    public UIButton rechargeBtn;
    public UILabel tipLabel;
    public UIAnimManager thirtyDayAnima;
    
    #endregion

    /// <summary>
    /// Reset to the normal tab on every open; it picks which record and which reward column the
    /// 30-day page shows.
    /// </summary>
    int curSelectedTab = NORMAL_TAB_INDEX;      //0 - normal, 1 - luxury
    const int LUXURY_TAB_INDEX = 1;
    const int NORMAL_TAB_INDEX = 0;
    /// <summary>
    /// Lets _OnResume call OnPanelOpened again only when a pause actually came before the resume.
    /// </summary>
    bool isPaused;
    RewardData forShowModel;
    int selectItemIndex;
    /// <summary>
    /// Holds the list built by the last SetThirtyDaysPageData until the post-animation scroll uses
    /// it once and clears it.
    /// </summary>
    List<SignIn30DaysData> dataListX;
    
    #region 重载
    protected override void _OnOpen(params object[] obj)
    {
        isPaused = false;
        instance = this;
        curSelectedTab = NORMAL_TAB_INDEX;
        SignInLogic.OnPanelOpened();
        
        SetPanelData();
    }

    protected override void _OnClose()
    {
        if (MainCityUIPanel.instance != null)
            MainCityUIPanel.instance.ResetTopBtnByFunctionID(5);

        // Both pages are hidden so that the next open shows neither of them until SetPanelData
        // picks one.
        instance = null;
        sevenDaysPage.gameObject.SetActive(false);
        thirthyDaysPage.gameObject.SetActive(false);
    }

    protected override void _OnPause()
    {
        base._OnPause();
        isPaused = true;
    }

    protected override void _OnResume()
    {
        base._OnResume();
        if (isPaused)
        {
            SignInLogic.OnPanelOpened();
        }
        isPaused = false;
    }

    #endregion

    #region 数据
    public void SetPanelData()
    {
        List<SignInInfo> infoList = SignInLogic.signInDataList;
        // The page is chosen by comparing the list size with SEVEN_DAY_SIGN_IN_TYPE: an equal
        // count gives the seven-day page, a larger count gives the 30-day page, and a smaller one
        // closes the panel.
        if (infoList.Count == SignInLogic.SEVEN_DAY_SIGN_IN_TYPE)
        {
            sevenDaysPage.gameObject.SetActive(true);
            thirthyDaysPage.gameObject.SetActive(false);
            closeAnim = sevenDaysPage.transform;
            SetSevenDaysPageData();
        }
        else if (infoList.Count > SignInLogic.SEVEN_DAY_SIGN_IN_TYPE)
        {
            sevenDaysPage.gameObject.SetActive(false);
            thirthyDaysPage.gameObject.SetActive(true);
            closeAnim = thirthyDaysPage.transform;
            SetThirtyDaysPageData();
        }
        else
        {
            sevenDaysPage.gameObject.SetActive(false);
            thirthyDaysPage.gameObject.SetActive(false);
            CloseClick();
        }
    }
    #region 7 days
    public void SetSevenDaysPageData()
    {
        SignInInfo info = SignInLogic.signInDataList[0];
        int[] needSignInArray = SignInLogic.PraseSignInfo(info);
        // One item per status entry, with days numbered from 1; the parsed array must not be
        // longer than days7ItemArray, which holds seven.
        for (int i = 0; i < needSignInArray.Length; ++i)
        {
            days7ItemArray[i].SetData(i + 1, needSignInArray[i]);
        }
        // The second-day reward hint shows up to progress 2, and the seventh-day hint shows from
        // progress 3 on.
        secondDayReward.SetActive((info.progress <= 2));
        seventhDayReward.SetActive((info.progress > 2));
        //滚动到对应位置
        sevenDayAnima.playOverCallBack = ScrollSevenDayScrollView;
    }

    /// <summary>
    /// Runs once when sevenDayAnima finishes, then clears its own callback. The offset is counted
    /// in rows: progress 1 or 2 gives 0 rows, progress 4 gives 2 rows, and progress 5 or more gives
    /// three rows plus 55.
    /// </summary>
    public void ScrollSevenDayScrollView()
    {
        SignInInfo info = SignInLogic.signInDataList[0];
        float scrollOffset = 0;
        if (info.progress < 5)
        {
            scrollOffset = sevenDaysGrid.cellHeight * (info.progress > 2 ? info.progress - 2 : 0);
        }
        else
        {
            scrollOffset = sevenDaysGrid.cellHeight * 3f + 55;
        }
        // The view is reset before moving, so the offset is measured from the start rather than
        // added to any earlier scroll.
        sevenDaysScrollView.ResetPosition();
        sevenDaysScrollView.MoveRelative(new Vector3(0, scrollOffset, 0));

        sevenDayAnima.playOverCallBack = null;
    }
    #endregion
    #region 30 days
    //0-normal, 1-luxury
    public void SetThirtyDaysPageData()
    {
        SignInInfo info = null;
        int typeValue = -1;
        // Maps the tab to a sign-in type and a tip text. For any other tab value typeValue stays
        // -1, no record matches and the grid is left as it is.
        if (curSelectedTab == NORMAL_TAB_INDEX)
        {
            typeValue = SignInLogic.NORMAL_SIGN_IN_TYPE;
            tipLabel.text = StormLocalization.Get("SignIn_30DayNormalTip");
        }
        else if (curSelectedTab == LUXURY_TAB_INDEX)
        {
            typeValue = SignInLogic.LUXURY_SIGN_IN_TYPE;
            tipLabel.text = StormLocalization.Get("SignIn_30DayRechargeTip");
        }
        foreach (SignInInfo sInfo in SignInLogic.signInDataList)
        {
            if (sInfo.type == typeValue)
            {
                info = sInfo;
                break;
            }
        }
        if (info != null)
        {
            daysIn30.text = string.Format(StormLocalization.Get("SignIn_SignedDays"), SignInLogic.GetSignInDays(typeValue));
            List<SignIn30DaysData> dataList = new List<SignIn30DaysData>(30);
            // Each status entry becomes one day, numbered from 1, and carries the record's
            // progress and type so that each cell can pick its reward column.
            int[] needSignInArray = SignInLogic.PraseSignInfo(info);
            for (int i = 0; i < needSignInArray.Length; ++i)
            {
                SignIn30DaysData itemData = new SignIn30DaysData();
                itemData.progress = info.progress;
                itemData.day = i + 1;
                itemData.status = needSignInArray[i];
                itemData.type = typeValue;
                dataList.Add(itemData);
            }

            thirtyDaysGrid.SetInfoList<SignIn30DaysData>(dataList, prefab30DaysItemCtrl, false, true);
            dataListX = dataList;
            //滚动grid
            selectItemIndex = info.progress;
            // The target is the signed count capped at 23. ScrollThirtyDayScrollView selects index
            // selectItemIndex + 5, so progress 10 selects 15 and progress 30 selects 28.
            if (selectItemIndex > 23) selectItemIndex = 23;
        }
        //注册回调函数
        thirtyDaysGrid.SetCallBackFunction(this.gameObject, "OnSignIn30DaysItemClicked", true);

        // The click callback is registered by method name even when no record matched. The list is
        // set again and the item is selected only after thirtyDayAnima finishes.
        thirtyDayAnima.playOverCallBack = ScrollThirtyDayScrollView;
    }

    public void ScrollThirtyDayScrollView()
    {
        if (dataListX == null) return;
        thirtyDaysGrid.SetInfoList<SignIn30DaysData>(dataListX, prefab30DaysItemCtrl, false, true);
        thirtyDaysGrid.SelectItem(selectItemIndex - 1 + 6, false);

        thirtyDayAnima.playOverCallBack = null;
        dataListX = null;
    }
    #endregion

    public void RefreshPanel()
    {
        SetPanelData();
    }

    public void OnSignInSucceed(SignInInfo info)
    {
        if (info == null) return;
        CommonRewardPanel.Clear();
        //显示额外获得的奖励
        if (info.type == SignInLogic.SEVEN_DAY_SIGN_IN_TYPE)
        {
            // Rewards come from the template row keyed by info.progress. All three seven-day items
            // are queued, and forShowModel keeps the first slot whose type is HERO_TAG, checking
            // slot 1, then 2, then 3.
            Days7CheckinsTemplateVO vo = Days7CheckinsTemplateVODataCenter.GetTemplateVO(info.progress);
            if (vo != null)
            {
                CommonRewardPanel.NewItem(vo.itemType1, vo.itemId1, vo.item1);
                CommonRewardPanel.NewItem(vo.itemType2, vo.itemId2, vo.item2);
                CommonRewardPanel.NewItem(vo.itemType3, vo.itemId3, vo.item3);
                if (vo.itemType1 == RewardType.HERO_TAG)
                {
                    forShowModel = new RewardData();
                    forShowModel.rewardKind = vo.itemType1;
                    forShowModel.rewardId = vo.itemId1;
                    forShowModel.rewardCount = vo.item1;
                }
                else if (vo.itemType2 == RewardType.HERO_TAG)
                {
                    forShowModel = new RewardData();
                    forShowModel.rewardKind = vo.itemType2;
                    forShowModel.rewardId = vo.itemId2;
                    forShowModel.rewardCount = vo.item2;
                }
                else if (vo.itemType3 == RewardType.HERO_TAG)
                {
                    forShowModel = new RewardData();
                    forShowModel.rewardKind = vo.itemType3;
                    forShowModel.rewardId = vo.itemId3;
                    forShowModel.rewardCount = vo.item3;
                }
            }
        }
        else
        {
            // A 30-day row holds one normal and one luxury reward; the record's type picks which
            // one is queued and checked for a hero.
            Days30CheckinsTemplateVO vo = Days30CheckinsTemplateVODataCenter.GetTemplateVO(info.progress);
            if (vo != null)
            {
                if (info.type == SignInLogic.NORMAL_SIGN_IN_TYPE)
                {
                    CommonRewardPanel.NewItem(vo.itemType1, vo.itemId1, vo.item1);
                    if (vo.itemType1 == RewardType.HERO_TAG)
                    {
                        forShowModel = new RewardData();
                        forShowModel.rewardKind = vo.itemType1;
                        forShowModel.rewardId = vo.itemId1;
                        forShowModel.rewardCount = vo.item1;
                    }
                }
                else
                {
                    CommonRewardPanel.NewItem(vo.luxuryItemType1, vo.luxuryItemId1, vo.luxuryItem1);
                    if (vo.luxuryItemType1 == RewardType.HERO_TAG)
                    {
                        forShowModel = new RewardData();
                        forShowModel.rewardKind = vo.luxuryItemType1;
                        forShowModel.rewardId = vo.luxuryItemId1;
                        forShowModel.rewardCount = vo.luxuryItem1;
                    }
                }
            }
        }
        // A hero reward opens the hero panel only when its id is in HeroDataCenter.newGetHeroList,
        // and the reward list then opens from that panel's callback. When the new-hero list is
        // empty, or the reward is not a known hero, the list shows at once.
        HeroData heroData = null;
        if (forShowModel != null)
            heroData = HeroDataCenter.GetHeroDataByHeroId(forShowModel.rewardId);
        if (heroData != null)
        {
            if (HeroDataCenter.newGetHeroList.Count == 0)
            {
                CommonRewardPanel.ShowList();
            }
            else
            {
                for (int i = 0; i < HeroDataCenter.newGetHeroList.Count; i++)
                {
                    if (HeroDataCenter.newGetHeroList[i] == forShowModel.rewardId)
                    {
                        UIHeroComposePanel panel = UIPanelManagerLocal.instance.OpenPanel("City/HeroComposeUIPanel") as UIHeroComposePanel;
                        panel.ShowHero(
                            heroData,
                            () =>
                            {
                                CommonRewardPanel.ShowList();
                            });
                        break;
                    }
                }
                // The new-hero list is emptied after the check so the same heroes do not open the
                // hero panel again.
                HeroDataCenter.newGetHeroList.Clear();
            }
        }
        else
        {
            CommonRewardPanel.ShowList();
        }

        // Reset so that a later sign-in without a hero reward does not reuse this one.
        forShowModel = null;
    }
    #endregion

    #region 请求

    #endregion

    #region UI events
    public void OnTabSelected(int select)
    {
    }

    public void OnSignIn30DaysItemClicked(SignIn30DaysItemCtrl ctrl)
    {
        if (ctrl.myData == null) return;
        // The cell's status decides the action. A signable day sends a sign-in of the cell's type.
        // A day that needs a recharge opens the tip panel with recharge enabled. Status 9 shows a
        // plain popup for normal cells, and the tip panel with recharge disabled for luxury cells.
        // Any other status does nothing.
        switch (ctrl.myData.status)
        {
            case SignInLogic.TO_SIGN_IN_STATE:
                SignInLogic.SignedIn(ctrl.myData.type);
                break;
            case SignInLogic.NEXT_SIGN_IN_TO_FILL_NEED_RECHARGE_STATE:
                myItemTipPanel.gameObject.SetActive(true);
                myItemTipPanel.OpenManually(new object[] { ctrl.itemType, ctrl.itemId, ctrl.transform });
                rechargeBtn.isEnabled = true;
                break;
            case 9:
                if (ctrl.myData.type == SignInLogic.NORMAL_SIGN_IN_TYPE)
                {
                    MUtils.ShowItemPoptips(ctrl.itemType, ctrl.itemId, ctrl.transform);
                }
                else
                {
                    myItemTipPanel.gameObject.SetActive(true);
                    myItemTipPanel.OpenManually(new object[] { ctrl.itemType, ctrl.itemId, ctrl.transform });
                    rechargeBtn.isEnabled = false;
                }
                break;
        }
    }

    public void OnRechargeBtnClicked()
    {
        if (RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Recharge))
        {
            UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
        }
        // The tip panel is hidden whether or not the recharge function is open.
        myItemTipPanel.gameObject.SetActive(false);
    }
    #endregion
}
