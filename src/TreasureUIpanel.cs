/*
 * Main treasure hunt panel. On open it subscribes UpdateTreasureInfo to treasure, slot-item and
 * player data, and UpdateSetSliderValue to slider updates. On close it removes those same
 * callbacks and refreshes each slot's cooldown info. UpdateTreasureInfo rebuilds the slot data
 * from the server lottery list, sorts it and pushes it to the slot controls. It also works out the
 * lucky-item refresh price or free count and starts the luck countdown. Start stores the component
 * in a static so TreasureRewardPanel can reach it through Instance.
 */
using UnityEngine;
using System.Collections.Generic;


public class TreasureUIpanel : UIPanelCtrlBase
{
    public List<TreasureItemCtrl> treasureItemCollection;
    // Public vars
    public UIIconCtrl luckItemIcon;
    public UICountDownTimer daojishi;
    public UIToggle animatorToggle;
    public GameObject clickMask;
    public UISlider luckySlider;
    public UILabel luckyTips;
    public UILabel LuckNumLabel;
    public UILabel refreshCount;
    public GameObject costGold;
    public TreasureLuckyAnimation luckyAnimationCtrl;
    public GameObject dropsBG;
    public UIParticleEffect sliderEffect;

    // Private vars
    private List<TreasureItemData> dataList;

    private long countDownLongTime;
    private const string treasurePrefsKey = "TreasurePrefs";
    private int totalFreeCount;
    private int curRefreshCount;
    private int curRefreshCost;
    private int costRefreshCount;
    public List<UIParticleEffect> dataEffectList;

    private static TreasureUIpanel instance;
    private static System.Action se;
    /// <summary>
    /// Reads the toggle that lets the player skip the luck fly animation.
    /// </summary>
    public bool isJumpAnimator { get { return animatorToggle.value; } }
    public GameObject ObjClickMask { get { return clickMask; } }

    public static TreasureUIpanel Instance
    {
        get { return TreasureUIpanel.instance; }
    }

    void Start()
    {
        // Instance stays null until this component's Start has run.
        instance = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        // The open arguments are not forwarded to the base class.
        base._OnOpen();
        dropsBG.SetActive(false);
        RequestDataFromDataCenter(true);

        if (animMgr != null)
        {
            animMgr.Play();
        }
        for (int i = 0; i < dataEffectList.Count; i++)
        {
            dataEffectList[i].Play();
        }

        // Called with no arguments, so the slider reads luck from the treasure server data.
        UpdateSetSliderValue();
    }

    public void SetEffectStart()
    {
        // With skipping enabled, the luck animation starts directly in its end state.
        EnumAniStatus statue = isJumpAnimator ? EnumAniStatus.LuckyFlyEnd : EnumAniStatus.LuckyFlyStart;
        luckyAnimationCtrl.Play(TreasureDataCenter.totalLuckValue, TreasureDataCenter.totalLuckCritCount, statue);
    }


    /// <summary>
    /// Called with any argument, for example by the slider-update callback, it takes luck from the
    /// lottery server data. Otherwise it takes luck from the treasure server data. The maximum
    /// always comes from the current lucky-prop template. Example: luck 30 with a maximum of 100
    /// gives a slider of 0.3, the label "30/100", and the particle effect on because the value is
    /// above zero.
    /// </summary>
    public void UpdateSetSliderValue(params object[] objs)
    {
        int luckValue;

        if (objs.Length > 0)
        {
            luckValue = TreasureDataCenter.GetLotteryServerData().luck;
        }
        else
        {
            luckValue = TreasureDataCenter.GetTreasureServerData().luck;
        }

        float totalServerValue = luckyPropsTemplateVODataCenter.GetTemplateVO(TreasureDataCenter.GetTreasureServerData().luckypropsid).luckyValue;

        float value = luckValue / totalServerValue;

        luckySlider.value = value;

        sliderEffect.gameObject.SetActive(value > 0);

        luckyTips.text = TreasureDataCenter.GetCurrentTreasureTips(value);

        LuckNumLabel.text = string.Format("{0}/{1}", luckValue, totalServerValue);
    }
    protected override void _OnClose()
    {
        base._OnClose();
        // Unsubscribing here pairs with the subscriptions made in _OnOpen.
        RequestDataFromDataCenter(false);
        CleaData();

        for (int i = 0; i < dataEffectList.Count; i++)
        {
            dataEffectList[i].Stop();
        }
    }

    protected override void _OnPause()
    {
        base._OnPause();
        daojishi.enabled = false;
    }

    protected override void _OnResume()
    {
    }

    public void EnsureQuit()
    {
        // The stored value is compared with the server date in yyyyMMdd form. When it is empty or
        // different and luck is above zero, a prompt shows the time left before luck expires, and
        // its click closes the panel. In every other case the panel closes at once.
        string today = PlayerPrefs.GetString(treasurePrefsKey);
        if (TreasureDataCenter.GetTreasureServerData().luck > 0)
        {
            if (today == string.Empty || today != SystemDataCenter.GetServerDateTime().ToString("yyyyMMdd"))
            {
                // Remaining seconds equal the last luck time plus the configured countdown minus
                // the current server time.
                long ctime = TreasureDataCenter.GetTreasureServerData().luckLastTime + StaticDataCenter.GetConstVO().treasureHuntCountdown - SystemDataCenter.GetServerTime();
                var logpanel = UIPanelManagerLocal.instance.OpenPanel("City/UILogPromptPanel", ctime, EMPTYPROMPTTYPE.TreasureTip) as UILogPromptPanel;
                logpanel.SetClickFunc(CloseClick);
            }
            else
            {
                CloseClick();
            }
        }
        else
        {
            CloseClick();
        }
    }


    private void CleaData()
    {
        for (int i = 0; i < treasureItemCollection.Count; i++)
        {
            // Slots without data are skipped. Each filled slot's cooldown info is updated by its
            // lottery id.
            if (treasureItemCollection[i] != null && treasureItemCollection[i].treasureItemData != null)
            {
                TreasureDataCenter.UpdateTreasureCDInfo(treasureItemCollection[i].treasureItemData.treasureInfo.id);
            }
        }
    }
    void RequestDataFromDataCenter(bool active)
    {
        if (active == true)
        {
            DynamicDataCenter.RequestData(EmDataType.TREASURE_INFO, UpdateTreasureInfo, true);
            DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, UpdateTreasureInfo, true);
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateTreasureInfo, true);
            DynamicDataCenter.RequestData(EmDataType.TREASURE_UPDATESLIDER, UpdateSetSliderValue, true);

        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.TREASURE_INFO, UpdateTreasureInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, UpdateTreasureInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateTreasureInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.TREASURE_UPDATESLIDER, UpdateSetSliderValue);
        }

    }

    void UpdateTreasureInfo(params object[] objs)
    {
        // With no server data yet, it sends a lottery-show request and stops. The rest of the
        // refresh waits for a later call.
        dataList = new List<TreasureItemData>();
        if (TreasureDataCenter.GetTreasureServerData() != null)
        {
            List<LotteryInfo> lotteryInfolist = TreasureDataCenter.GetTreasureServerData().lotteryList;

            if (lotteryInfolist != null)
            {
                foreach (var item in lotteryInfolist)
                {
                    TreasureItemData tmp = new TreasureItemData();
                    tmp.treasureInfo = item;
                    tmp.treasureTempVO = LotteryTemplateVODataCenter.GetTemplateVO(item.id);
                    dataList.Add(tmp);
                }
            }
        }
        else
        {
            LotteryCGMessage.CG_Show_Lottery();
            return;
        }

        // Sorts the whole list in place over the inclusive index range 0 to Count-1. Empty or null
        // lists are left as they are.
        Rank(ref dataList);

        int i = 0;
        // Slots are filled by position, so dataList must hold at least as many entries as
        // treasureItemCollection.
        foreach (var item in treasureItemCollection)
        {
            item.SetInfo(dataList[i]);
            item.SetCDShowState();
            i++;
        }

        // The VIP template is looked up with vipLv + 1. If no template exists, totalFreeCount
        // keeps its previous value.
        VipPrivilegeTemplateVO vipPrivilege = CheckVipPrivilegeTemplate(RoleDataCenter.roleInfoData.roleInfoBean.vipLv+1);
        if (vipPrivilege != null)
        {
            totalFreeCount = vipPrivilege.treasureTimes;
        }

        curRefreshCount = TreasureDataCenter.GetTreasureServerData().luckypropcount;
        // The first paid refresh maps to cost row 1. Example: 3 free and 3 used gives 1, which is
        // paid row 1. 3 free and 2 used gives 0, which shows "1/3" free refreshes left.
        costRefreshCount = curRefreshCount - totalFreeCount + 1;


        if (costRefreshCount > 0)
        {
            costGold.gameObject.SetActive(true);
            // Past the table length the index is set to length, the last row; within
            // range the count is used as a 1-based id.
            if (costRefreshCount > luckyRefreshTemplateVODataCenter.instance.array.Length)
            {
                costRefreshCount = luckyRefreshTemplateVODataCenter.instance.array.Length;
            }
            var refreshTempVO = luckyRefreshTemplateVODataCenter.GetTemplateVO(costRefreshCount);
            curRefreshCost = refreshTempVO.cost;
            refreshCount.text = curRefreshCost.ToString();
        }
        else
        {
            costGold.gameObject.SetActive(false);
            refreshCount.text = (totalFreeCount - curRefreshCount).ToString() + "/" + totalFreeCount;
        }

        luckyPropsTemplateVO luckyTempVO = luckyPropsTemplateVODataCenter.GetTemplateVO(TreasureDataCenter.GetTreasureServerData().luckypropsid);
        CommonItemInfoBundle itemBundle = MaterialOriginPanel.GetCommonItemInfo(luckyTempVO.itemType, luckyTempVO.itemID, false);
        // The icon's count shows how many lucky items the template grants.
        itemBundle.ownCount = luckyTempVO.itemNum;
        luckItemIcon.SetInfoWithJudge(itemBundle, true);
        countDownLongTime = TreasureDataCenter.GetTreasureServerData().luckLastTime + StaticDataCenter.GetConstVO().treasureHuntCountdown - SystemDataCenter.GetServerTime();

        int luckValue = TreasureDataCenter.GetTreasureServerData().luck;

        if (luckValue > 0)
        {
            daojishi.enabled = true;
            daojishi.gameObject.SetActive(true);
            // The countdown runs only while luck is above zero. The completion handler is passed
            // by name with this gameObject, so renaming CountDownOver would break that link.
            daojishi.StartCountDown(countDownLongTime, this.gameObject, "CountDownOver", UICountDownTimer.TimerType.SystemTime);
        }
        else
        {
            daojishi.gameObject.SetActive(false);
        }
        // Clears the click mask once the panel has been refreshed.
        clickMask.SetActive(false);
    }

    void CountDownOver()
    {
        daojishi.gameObject.SetActive(false);
    }

    void Rank(ref List<TreasureItemData> dataList)
    {
        if (dataList == null || dataList.Count == 0)
            return;
        MUtils.QuickSort(dataList, 0, dataList.Count - 1);
    }

    public void OnBtnHelpClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("TreasureHelp"));
    }

    /// <summary>
    /// 黑块详情关闭
    /// </summary>
    public void SetAllDetailPanelOff()
    {
        for (int i = 0; i < treasureItemCollection.Count; i++)
        {
            // Hides the detail panel on every slot. OnClick calls this for a click on the panel.
            treasureItemCollection[i].treasureDetailPanel.SetActive(false);
        }
    }

    public void OnClick()
    {
        SetAllDetailPanelOff();
    }

    VipPrivilegeTemplateVO CheckVipPrivilegeTemplate(int tempLv)
    {
        VipPrivilegeTemplateVO resultVo = VipPrivilegeTemplateVODataCenter.GetTemplateVO(tempLv);
        return resultVo;
    }

    public void OnClickRefreshLuckyItem()
    {
        // The diamond check applies only after at least one refresh has been used. It compares
        // against the price from the last paid-cost calculation.
        if (curRefreshCount > 0)
        {
            if (RoleDataCenter.roleInfoData.roleResBean.diamond < curRefreshCost)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
            }
            else
            {
                RefreshLuckyItemNotice();
            }
        }
        else
        {
            RefreshLuckyItemNotice();
        }
    }
    private void RefreshLuckyItemNotice()
    {
        // While luck is above zero the player must confirm, and only confirming sends the refresh.
        // With no luck the refresh is sent straight away.
        if (TreasureDataCenter.GetTreasureServerData().luck > 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("Treasure_RefreshWarningTip"),
                delegate
                {
                    LotteryCGMessage.CG_Ref_Prop();
                }, null, LogPanelType.type_01);
        }
        else
        {
            LotteryCGMessage.CG_Ref_Prop();
        }
    }
}
