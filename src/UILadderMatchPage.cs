/*
 * Main ladder-match page. Show hides the enemy slots, sends the info request and registers two
 * callbacks: one for the full match info and one for rival refreshes. Hidden removes both
 * callbacks and resets refTimes. Each callback stores the server's refresh count in refTimes,
 * which decides whether the next refresh is free and what it costs. A refresh click starts a
 * cooldown in LadderDataCenter, which Update polls to disable the button and show the seconds
 * left. RefreshLadderMatchRivalInfo writes into ladderMatchInfo, so the full info must have
 * arrived before it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILadderMatchPage : MonoBehaviour
{
    public UILabel lblDanName1;
    public UILabel lblDanName2;
    public UILabel lblCurRank;
    public UILabel lblRemainRefreshCount;
    public UITextureCtrl danTexture;
    public UISlider integralSlider;
    public UILabel lblIntegralValue;
    public UILabel lblFightValue;
    public UILabel lblRemainCount;
    public UICountDownTimer countDownTimer;
    public UIButton3 refreshBtn;
    public UILabel lblRefreshCd;
    public GameObject refreshDisableText;

    public GameObject freeObj;
    public GameObject costObj;
    public UIIconCtrl costIconCtrl;

    public List<UILadderMatchEnemyCtrl> enemyList;

    /// <summary>
    /// Number of refreshes used, as reported by the server. Hidden resets it to 0.
    /// </summary>
    private int refTimes = 0;

    private GC_Show_Ladder_Match_Info_Msg ladderMatchInfo;

    public void Show()
    {
        for (int i = 0; i < enemyList.Count; ++i)
        {
            enemyList[i].gameObject.SetActive(false);
        }

        gameObject.SetActive(true);
        LadderMatchCGMessage.CG_Show_Ladder_Match_Info(true);
        DynamicDataCenter.RequestData(EmDataType.LadderMatchInfo, RefreshLadderMatchInfo, true);
        DynamicDataCenter.RequestData(EmDataType.LadderMatchRefreshInfo, RefreshLadderMatchRivalInfo, true);
    }

    public void Hidden()
    {
        refTimes = 0;
        DynamicDataCenter.RemoveCallBack(EmDataType.LadderMatchInfo, RefreshLadderMatchInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.LadderMatchRefreshInfo, RefreshLadderMatchRivalInfo);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 检测是否升级
    /// </summary>
    /// <returns></returns>
    void CheckIsShowDanUP()
    {
        // Each flag is cleared before its panel opens, so each panel opens once. Both panels can
        // open in the same call.
        if (LadderDataCenter.isDanUp)
        {
            LadderDataCenter.isDanUp = false;
            UIPanelManagerLocal.instance.OpenPanel("City/UILadderMatchPanel_GoHigher");
        }
        if (LadderDataCenter.isOpenNewSeason)
        {
            LadderDataCenter.isOpenNewSeason = false;
            UIPanelManagerLocal.instance.OpenPanel("City/UILadderMatchPanel_NewSeason");
        }
    }

    /// <summary>
    /// 当面对手刷新次数
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    int GetCurRefreshCount(int count)
    {
        // Free refreshes left are ladderResetNub from the VIP row at vipLv + 1, minus the
        // refreshes used. For example, 5 allowed and 2 used leaves 3. The result goes negative
        // once more than the allowance has been used.
        VipPrivilegeTemplateVO vipData = VipPrivilegeTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1);
        return vipData.ladderResetNub - count;
    }

    /// <summary>
    /// 刷新对手所需钻石
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    int GetCurCostNum(int count)
    {
        int index = GetCurRefreshCount(count);
        // Once the allowance is used up, the count is zero or negative, and its absolute value
        // picks the cost row. For example, with 5 allowed and 7 used, -2 becomes 2 and row 3 is
        // read. With exactly 5 used, 0 reads row 1.
        index = index < 0 ? Mathf.Abs(index) : index;

        var danData = LadderDanChangeTemplateVODataCenter.GetTemplateVO(index + 1);

        // Past the last row, the row with the largest num is used instead. With no rows at all,
        // the cost is 0.
        if (danData == null)
        {
            int maxNum = 0;
            foreach (LadderDanChangeTemplateVO item in LadderDanChangeTemplateVODataCenter.instance.array)
            {
                if (item.num > maxNum)
                {
                    danData = item;
                    maxNum = item.num;
                }
            }
        }
        return danData == null ? 0 : danData.cost;
    }

    #region 排位赛信息
    void RefreshLadderMatchInfo(params object[] paras)
    {
        if (paras.Length < 1) return;

        // The dan-up and new-season popups are checked before the new info is applied.
        CheckIsShowDanUP();

        ladderMatchInfo = (GC_Show_Ladder_Match_Info_Msg)paras[0];

        refTimes = ladderMatchInfo.refTime;
        // SetCostInfo runs before the cooldown check because, during a cooldown,
        // RefreshRefreshCDTime hides the free and cost displays again.
        SetCostInfo(refTimes);
        RefreshRefreshCDTime();

        string name = StormLocalization.Get(LadderDataCenter.GetMyDanVO().ladderNameID);
        lblDanName2.text = lblDanName1.text = name;
        lblCurRank.text = string.Format(StormLocalization.Get("LadderMatch_Rank"), ladderMatchInfo.ranking);
        // The rank label is hidden when ranking is 0 or below.
        lblCurRank.gameObject.SetActive(ladderMatchInfo.ranking > 0);

        lblIntegralValue.text = string.Format("{0}/{1}", ladderMatchInfo.integral, LadderDataCenter.GetMyNextDanVO().ladderIntegral);
        // The fill is integral divided by the next dan's threshold, so 300 of 500 gives 0.6. The
        // float cast keeps the division from truncating to 0.
        integralSlider.value = (float)ladderMatchInfo.integral / LadderDataCenter.GetMyNextDanVO().ladderIntegral;

        lblFightValue.text = RoleDataCenter.roleInfoData.roleInfoBean.fightpower.ToString();

        lblRemainCount.text = ladderMatchInfo.surplusChallengeTime.ToString();

        countDownTimer.StartCountDown(ladderMatchInfo.surplusTime, gameObject, string.Empty, UICountDownTimer.TimerType.SystemTime);
        danTexture.SetTexture(LadderDataCenter.GetMyDanVO().ladderPicture);

        // Fewer than 3 rivals is logged but still shown. SetEnemyInfo hides the slots left without
        // a rival.
        if (ladderMatchInfo.rivalInfo.Count < 3)
        {
            Debug.LogError(string.Format("服务器发来的对手小于3个，个数为：{0}", ladderMatchInfo.rivalInfo.Count));
        }
        SetEnemyInfo(ladderMatchInfo.rivalInfo);
    }

    void RefreshLadderMatchRivalInfo(params object[] paras)
    {
        if (paras.Length < 1) return;

        GC_Refresh_Rival_Msg msg = (GC_Refresh_Rival_Msg)paras[0];

        // Only the rival list is replaced. All other fields keep their values from the last full
        // update.
        ladderMatchInfo.rivalInfo = msg.rivalInfo;

        refTimes = msg.refTime;
        SetCostInfo(refTimes);

        if (ladderMatchInfo.rivalInfo.Count < 3)
        {
            Debug.LogError("服务器发来的对手小于3个");
        }

        SetEnemyInfo(ladderMatchInfo.rivalInfo);
    }

    void SetEnemyInfo(List<LadderMathRivalInfo> rivalList)
    {
        // Sorts in place by fight power ascending, so slot 0 gets the weakest rival. The list held
        // in ladderMatchInfo is reordered too.
        rivalList.Sort(CompareTo);
        //换一批的时候enemyList和rivalList数据是不一样的
        for (int i = 0; i < enemyList.Count; ++i)
        {
            if (i < rivalList.Count)
            {
                enemyList[i].gameObject.SetActive(true);
                enemyList[i].SetEnemyInfo(rivalList[i]);
            }
            else
            {
                enemyList[i].gameObject.SetActive(false);
            }
        }
    }

    int CompareTo(LadderMathRivalInfo me, LadderMathRivalInfo other)
    {
        return me.fightPower.CompareTo(other.fightPower);
    }

    void SetCostInfo(int count)
    {
        // Everything is hidden first, and then exactly one of the free or cost displays is shown.
        freeObj.SetActive(false);
        costObj.SetActive(false);
        lblRemainRefreshCount.gameObject.SetActive(false);

        lblRemainRefreshCount.text = string.Format(StormLocalization.Get("LadderMatch_RemainFreeCount") + "{0}", GetCurRefreshCount(count));

        // The refresh is free while any allowance remains. Otherwise the currency icon is shown
        // with the cost from GetCurCostNum.
        if (GetCurRefreshCount(count) > 0)
        {
            freeObj.SetActive(true);
            lblRemainRefreshCount.gameObject.SetActive(true);
        }
        else
        {
            costObj.SetActive(true);
            CommonItemInfoBundle curBundle = MaterialOriginPanel.GetCommonItemInfo((int)EmPickToType.EmPickToTypeMoney);
            costIconCtrl.SetInfo(curBundle.iconID, curBundle.itemType, GetCurCostNum(count), null);
        }
    }

    void Update()
    {
        // Polls only while a cooldown is pending. RefreshRefreshCDTime sets refreshCdTime to 0
        // once it runs out, which stops the polling.
        if (LadderDataCenter.refreshCdTime > 0)
        {
            RefreshRefreshCDTime();
        }
    }

    /// <summary>
    /// 结算界面查看当前手持令牌按钮
    /// </summary>
    public void OnShowCurOfficial()
    {
        UILabberMatchPanel.instance.tabCtrl.SelectTab(3);
    }

    public void OnHelpBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("LadderMatch_Help"));
    }

    /// <summary>
    /// 刷新CDCD时间
    /// </summary>
    void RefreshRefreshCDTime()
    {
        // ToFileTime counts 100-nanosecond ticks, so dividing by 10000 gives elapsed milliseconds.
        // refreshCdTime is therefore in milliseconds, and the label shows whole seconds: 4500 ms
        // left shows 4.
        long timer = (System.DateTime.Now.ToFileTime() - LadderDataCenter.lastRefreshTime) / 10000;
        long remainTimer = LadderDataCenter.refreshCdTime - timer;

        if (remainTimer <= 0)
        {
            LadderDataCenter.refreshCdTime = 0;
        }

        if (remainTimer > 0)
        {
            lblRefreshCd.text = (remainTimer/1000) + StormLocalization.Get("Id_General_Time_Sceond");
            refreshBtn.isEnabled = false;
            freeObj.SetActive(false);
            costObj.SetActive(false);
            refreshDisableText.SetActive(true);
            lblRefreshCd.gameObject.SetActive(true);
        }
        else
        {
            refreshBtn.isEnabled = true;
            refreshDisableText.SetActive(false);
            lblRefreshCd.gameObject.SetActive(false);
            // Restores the free or cost display that the cooldown branch hid.
            SetCostInfo(refTimes);
        }
    }


    public void OnRefreshBtnClick()
    {
        // The cooldown starts at the click, before the server replies.
        LadderDataCenter.refreshCdTime = LadderDataCenter.refreshCdTime_Const;
        LadderDataCenter.lastRefreshTime = System.DateTime.Now.ToFileTime();
        LadderMatchCGMessage.CG_Refresh_Rival(true);
    }

    public void OnLadderMedalShopBtnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", CombineShopType.LADDERMEDALSHOP);
    }
    #endregion
}
