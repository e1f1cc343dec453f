/*
 * Drives the main mine-grab screen. On open it registers refresh callbacks with DynamicDataCenter,
 * takes the page and area from the open arguments, and starts a coroutine that asks the server for
 * that page every 40 seconds. Page clicks, area clicks and several server events also trigger a
 * fetch. RefreshPageMineInfo accepts only replies for the current page and area, and passes them
 * to the mine display, the own-mine display and the club bonus labels. _OnClose removes every
 * callback and stops the polling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrabMinePanle : UIPanelCtrlBase {
    /// <summary>
    /// Polling interval, in seconds, for ContinueToAskMineData.
    /// </summary>
    private const int RefreshDataTime = 40;

    //常驻区域按钮
    public GameObject NormalAreaButton;
    //活动区域按钮
    public GameObject GoldAreaButton;
    //活动对应状态
    public GameObject IsGMActivityOpen;
    //活动对应百分比
    public UILabel GMActivityOpenValue;

    //当前矿场数据
    public CurrMineData currmineData;
    //本人矿场数据
    public MyMineData mymineData;

    //右侧翻页
    public MinePageContainer minepageContainer;

    //抢矿领取战利品特效
    public UIParticleEffect successEffect;

    public UILabel clubUpTip;
    public UILabel clubUpPercent;

    /// <summary>
    /// Set in Start, so GetInstance returns null until a panel has started and afterwards returns
    /// the last one started.
    /// </summary>
    private static GrabMinePanle _instance;

    public static GrabMinePanle GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Page and area whose data is on screen; together they filter incoming page replies.
    /// </summary>
    private int CurrentPageNum = 1;
    private GrabMineDataCenter.MineAreaType CurrentAreaType = GrabMineDataCenter.MineAreaType.NormalArea;

    private void Start()
    {
        _instance = this;
        currmineData.InitialMineInfo(null, CurrentPageNum, (int)CurrentAreaType);
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        playSuccessEffect();
        IsGMActivityOpen.SetActive(false);

        // Each registration here has a matching RemoveCallBack in _OnClose, and every event except
        // GetOnePageMineData just leads to a fresh fetch of the current page.
        DynamicDataCenter.RequestData(EmDataType.GetOnePageMineData, RefreshPageMineInfo);
        DynamicDataCenter.RequestData(EmDataType.Mine_KickPlayer, RefreshMine_Player);
        DynamicDataCenter.RequestData(EmDataType.OccupyMineSuccess, occupyMineSuccess);
        DynamicDataCenter.RequestData(EmDataType.HelpMineSuccess, RefreshMine_Player);
        DynamicDataCenter.RequestData(EmDataType.GiveUpMine, RefreshMine_Player);
        DynamicDataCenter.RequestData(EmDataType.GrabMineSettime, RefreshMine_Player);
        DynamicDataCenter.RequestData(EmDataType.HelperGiveUpMine, RefreshMine_Player);

        CurrentPageNum = 1;
        CurrentAreaType = GrabMineDataCenter.MineAreaType.NormalArea;

        // Open arguments are the page number followed by the area type, each parsed from its
        // string form, so both must be present when any is. Without arguments, page 1 of the
        // normal area is used and the page container is given 0.
        if (obj != null && obj.Length > 0)
        {
            CurrentPageNum = int.Parse(obj[0].ToString());
            int mtTemp = int.Parse(obj[1].ToString());
            CurrentAreaType = (GrabMineDataCenter.MineAreaType)mtTemp;

            minepageContainer.SetPageInfo(CurrentAreaType, CurrentPageNum);
        }
        else
        {
            minepageContainer.SetPageInfo(CurrentAreaType, 0);
        }

        GrabMineDataCenter.CurrentPageNum = CurrentPageNum;
        GrabMineDataCenter.CurrentAreaNum = 1;
        // Started by name so that StopCoroutine with the same name in _OnClose can stop it. The
        // first fetch happens at once, then one every 40 seconds.
        StartCoroutine("ContinueToAskMineData");

        SelectButtonByArea(CurrentAreaType);
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Returning to this panel fetches the current page again.
        RefreshMine_Player();
    }

    private void playSuccessEffect()
    {
        // The effect plays only once per set flag, because the flag is cleared before playing.
        if (!GrabMineDataCenter.IsGrabPvpSuccess)
            return;

        GrabMineDataCenter.IsGrabPvpSuccess = false;
        successEffect.Play();
    }

    private void occupyMineSuccess(params object[] paras)
    {
        RefreshMine_Player(null);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshMine_Player(params object[] paras)
    {
        GrabMineDataCenter.GetOnePageMineDataFromServer(CurrentPageNum, CurrentAreaType);
    }


    IEnumerator ContinueToAskMineData()
    {
        while (true)
        {
            GrabMineDataCenter.GetOnePageMineDataFromServer(CurrentPageNum, CurrentAreaType);
            yield return new WaitForSeconds(RefreshDataTime);
        }
    }

    private void RefreshPageMineInfo(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
            return;

        GC_Tab_Data_Msg mineMsg = (GC_Tab_Data_Msg)paras[0];
        if (mineMsg == null)
            return;

        //不是当前页面发来的数据就return
        if (mineMsg.tab != CurrentPageNum || mineMsg.areaId != (int)CurrentAreaType)
            return;

        // Reached only for the page and area on screen, so a reply for a page left earlier is
        // dropped before it can overwrite the view; only then is paging enabled again.
        GrabMineDataCenter.IsAbleToNextPage = true;

        IsGMActivityOpen.SetActive(mineMsg.addition > 0);
        // addition is divided by 100 with integer division before formatting: 1550 gives 15 and
        // shows 15%, and anything below 100 shows 00%.
        GMActivityOpenValue.text = string.Format("{0:00}%", mineMsg.addition / 100);

        //矿场信息区域
        currmineData.InitialMineInfo(mineMsg, CurrentPageNum, (int)CurrentAreaType);
        //是否自己矿场信息区域
        mymineData.RefreshMineInfo(mineMsg);

        // The club row is visible only when there is a club name and a bonus entry for the exact
        // member count, but the labels are written either way.
        clubUpTip.transform.parent.gameObject.SetActive(!String.IsNullOrEmpty(mineMsg.clubName) && CheckClubUpCondition(mineMsg.clubMemberNum) != 0);
        clubUpTip.text = string.Format(StormLocalization.Get("GrabMine_ClubUpTip"), mineMsg.clubName, mineMsg.clubMemberNum);
        clubUpPercent.text = MUtils.GetPercentString(CheckClubUpCondition(mineMsg.clubMemberNum));
    }

    /// <summary>
    /// Returns add from the first template whose num equals curCount exactly, or 0 if none does.
    /// With entries for 5 and 10 members, a count of 7 gives 0.
    /// </summary>
    private int CheckClubUpCondition(int curCount)
    {
        for (int i = 0; i < mineClubAddTemplateVODataCenter.instance.array.Length; i++)
        {
            mineClubAddTemplateVO clubmodel = mineClubAddTemplateVODataCenter.instance.array[i];
            if (clubmodel.num == curCount)
            {
                return clubmodel.add;
            }
        }
        return 0;
    }

    /// <summary>
    /// 点击页码，修改当前页码，请求后台数据
    /// </summary>
    public void RefreshInfoByClickPageNum(int pageNum)
    {
        // The data center page is kept in step with the panel so that both track the same page.
        CurrentPageNum = pageNum;
        GrabMineDataCenter.CurrentPageNum = CurrentPageNum;
        minepageContainer.SetTurnBtnUsp(CurrentPageNum);
        GrabMineDataCenter.GetOnePageMineDataFromServer(CurrentPageNum, CurrentAreaType);
    }

    private void CheckChangeArea()
    {
        // Switching area always restarts at page 1 and resets the page container to match.
        CurrentPageNum = 1;
        GrabMineDataCenter.CurrentPageNum = CurrentPageNum;
        GrabMineDataCenter.CurrentAreaNum = (int)CurrentAreaType;
        GrabMineDataCenter.GetOnePageMineDataFromServer(CurrentPageNum, CurrentAreaType);
        minepageContainer.SetPageInfo(CurrentAreaType, 0);
    }

    public void OnNormalAreaClick()
    {
        // Clicking the area already shown does nothing, so there is no refetch and no page reset.
        if (CurrentAreaType == GrabMineDataCenter.MineAreaType.NormalArea)
        {
            return;
        }
        CurrentAreaType = GrabMineDataCenter.MineAreaType.NormalArea;
        SelectButtonByArea(GrabMineDataCenter.MineAreaType.NormalArea);
        CheckChangeArea();
    }

    public void OnGoldAreaClick()
    {
        if (CurrentAreaType == GrabMineDataCenter.MineAreaType.GoldArea)
        {
            return;
        }
        CurrentAreaType = GrabMineDataCenter.MineAreaType.GoldArea;
        SelectButtonByArea(GrabMineDataCenter.MineAreaType.GoldArea);
        CheckChangeArea();
    }

    public void OnShopBtnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", CombineShopType.MINESHOP);
    }

    public void OnGrabInfoBtnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/GrabMineMessagePanel");
    }

    public void OnHelpInfoBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("GrabMineMainPanel_HelpInfo"));
    }

    protected override void _OnClose()
    {
        minepageContainer.ResetClipPosition();
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.GetOnePageMineData, RefreshPageMineInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.Mine_KickPlayer, RefreshMine_Player);
        DynamicDataCenter.RemoveCallBack(EmDataType.OccupyMineSuccess, occupyMineSuccess);
        DynamicDataCenter.RemoveCallBack(EmDataType.HelpMineSuccess, RefreshMine_Player);
        DynamicDataCenter.RemoveCallBack(EmDataType.GiveUpMine, RefreshMine_Player);
        DynamicDataCenter.RemoveCallBack(EmDataType.GrabMineSettime, RefreshMine_Player);
        DynamicDataCenter.RemoveCallBack(EmDataType.HelperGiveUpMine, RefreshMine_Player);
        StopCoroutine("ContinueToAskMineData");
    }

    private void SelectButtonByArea(GrabMineDataCenter.MineAreaType mt)
    {
        // Only the button for the current area is active; the other one is hidden.
        NormalAreaButton.SetActive(mt == GrabMineDataCenter.MineAreaType.NormalArea);
        GoldAreaButton.SetActive(mt == GrabMineDataCenter.MineAreaType.GoldArea);
    }
}
