/*
 * Shows an activity's material-exchange list. On open the panel requests exchange data, and each
 * response fills a grid in which every item stands for one exchange template: its required
 * materials, its reward and how many exchanges are left. An item compares owned counts with
 * required counts, and any shortfall or a used-up limit disables its button. Clicking an enabled
 * button stores the item's template in the panel's static currentdata and sends the exchange
 * request. The success callback reads that static to show the reward popup, clears it and requests
 * the list again, which rebuilds every item.
 */
using UnityEngine;
using System.Collections.Generic;

public class OperationActivityInstanceMaterialExchangeItem : UISuperGridItemCtrl
{
    /// <summary>
    /// Display slots for required materials, paired by index with materialLabelList, so
    /// materialLabelList needs at least as many entries as this list.
    /// </summary>
    public List<AwardCtrl> needMaterialList;
    public List<UILabel>    materialLabelList;
    public AwardCtrl        finalMaterial;
    public UIEventListener   exchangeBtn;
    public UILabel exchangeTims;//兑换次数
    public UIButton3 btn;//兑换按钮
    public GameObject activeLabel;//兑换按钮状态
    public GameObject unactiveLabel;//兑换按钮状态

    public ActivityExchangeTemplateVO currentdata;
    public int haveExchangeTime; //已兑换的次数
    /// <summary>
    /// ShowAwards clears this when any material falls short, and exchengeHander clears it after a
    /// click; SetInfo resets it to true, so it only covers the item's current fill.
    /// </summary>
    private bool isAbletoExchange = true;
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // currentdata has to be set before GetCurrentExchangeTimes, which matches entries against
        // its activityId and exchangeId.
        currentdata = (ActivityExchangeTemplateVO)data.mDataBase;
        haveExchangeTime = GetCurrentExchangeTimes();
        isAbletoExchange = true;//进入界面重置兑换名额
        List<RewardData> needReward = GetNeedMaterial(currentdata);//get需要的材料道具列表
       
        ShowAwards(needReward);//显示兑换内容
        RewardData finalReward = GetSingleRewardData(currentdata.rewardId, currentdata.rewardType, currentdata.rewardNum);
        finalMaterial.SetRewardData(finalReward, false);//兑换出的物品
        // Runs after ShowAwards because ShowAwards is what clears isAbletoExchange on a shortfall;
        // called earlier, the button would be judged on the reset value true.
        SetBtnStatus(IsAableToExchange());

        string exchangeLabelStr=string.Empty;
        // Remaining exchanges: with time 5 and 2 used, cTimes is 3 and the label reads 3/5 in the
        // green tag; with 5 used it reads 0/5 in red, and a used count above time gives a negative
        // number, also red.
        int cTimes = currentdata.time - haveExchangeTime;
        if (cTimes > 0)//绿色
        {
            exchangeLabelStr = "[0eed00]{0}/{1}[-]";
        }
        else //红色
        {
            exchangeLabelStr = "[fc3200]{0}/{1}[-]";
        }
     
        exchangeTims.text  =  string.Format(exchangeLabelStr, currentdata.time - haveExchangeTime, currentdata.time);
    }

    /// <summary>
    /// 得到该材料兑换出现在用的兑换次数
    /// </summary>
    private int GetCurrentExchangeTimes()
    {
        // Returns the count of the first entry matching both ids, or 0 when there is none, so a
        // never-used exchange shows its full limit.
        foreach (ExchangeInfo  em in  ActivitydataCenter.HaveExchangeList)
        {
            if (em.activityId== currentdata.activityId && em.exchangeId==currentdata.exchangeId)
            {
                return em.exchangeNum;
            }
        }
        return 0;
    }
    /// <summary>
    /// 所需的材料展示
    /// </summary>
    /// <param name="rewardList"></param>
    private void ShowAwards(List<RewardData> rewardList)
    {
        // Each display slot takes the required material with the same index; slots past the end of
        // rewardList are hidden and their label emptied, so at most needMaterialList.Count
        // materials are shown.
        for (int i = 0; i < needMaterialList .Count; i++)
        {
            if (rewardList.Count > i)
            {
                needMaterialList[i].gameObject.SetActive(true);
                needMaterialList[i].SetRewardData(rewardList[i], false);
                // For kinds other than the two handled below, the bundle's ownCount is used as
                // returned; those two kinds overwrite it from bag or hero data.
                CommonItemInfoBundle  MaterialBundle= MaterialOriginPanel.GetCommonItemInfo(rewardList[i].rewardKind, rewardList[i].rewardId, true);
                
                if (rewardList[i].rewardKind==(int)EItemType.EquipmentAndDebris)
                {
                    EquipTemplateVO em = EquipTemplateVODataCenter.GetTemplateVO(rewardList[i].rewardId, true);
                    // A positive fragment value on the template makes the owned count that of
                    // equipment not on any hero; otherwise the count comes from the bag's fragment
                    // entries.
                    if (em.fragment > 0)
                    {
                        MaterialBundle.ownCount = BagDataCenter.GetEquipNumByIdNotInHero(rewardList[i].rewardId);
                    }
                    else
                    {
                        int fragmentCount = 0;
                        List<FragmentDataInfo> fragmentlist = BagDataCenter.GetFragmentInBag();
                        // Keeps the count of the last bag entry whose itemId matches, leaving 0
                        // when none does.
                        foreach (FragmentDataInfo item in fragmentlist)
                        {
                            if (item.fragmentBagInfo.itemId == rewardList[i].rewardId)
                            {
                                fragmentCount = item.fragmentBagInfo.count;
                            }
                        }
                        MaterialBundle.ownCount = fragmentCount;
                    }
                }
                else  if (rewardList[i].rewardKind == (int)EItemType.ornaments)
                {
                    OrnamentsTemplateVO em = OrnamentsTemplateVODataCenter.GetTemplateVO(rewardList[i].rewardId, true);
                    // Same split as for equipment: a positive fragment value reads ornaments not
                    // on heroes, otherwise the bag's ornament chip entry, or 0 when there is none.
                    if (em.fragment > 0)
                    {
                        MaterialBundle.ownCount = OrnamentDataCenter.GetShiPingByKeyUnInHero(rewardList[i].rewardId);
                    }
                    else
                    {
                        OrnamentChipsDataInfo  ocd = OrnamentDataCenter.GetOrnamentChipsInBag(rewardList[i].rewardId);
                        if (ocd != null)
                        {
                            MaterialBundle.ownCount = ocd.OrnamentChipsInfo.count;
                        }
                        else
                        {
                            MaterialBundle.ownCount = 0;
                        }
                    }
                }
                string str = string.Empty;
                // Owning at least the required count (5 owned, 3 needed shows 5/3) colors the
                // label green; 2 owned shows 2/3 in red and clears isAbletoExchange, which keeps
                // the button disabled for this fill.
                if (MaterialBundle.ownCount >= rewardList[i].rewardCount)
                {
                    str = "[00ff00]{0}/{1}[-]";
                }
                else
                {
                    isAbletoExchange = false;
                    str = "[ff0000]{0}/{1}[-]";
                }
               
              
                materialLabelList[i].text = string.Format(str, MUtils.FormatNumberless(MaterialBundle.ownCount), MUtils.FormatNumberless(rewardList[i].rewardCount));
            }
            else
            {
                needMaterialList[i].gameObject.SetActive(false);
                materialLabelList[i].text = string.Empty;
            }
        }
    }

    // 得到交易活动要求的材料
    private List<RewardData> GetNeedMaterial(ActivityExchangeTemplateVO at)
    {
        // Checks the four fixed item slots in order 1 to 4 and keeps only those with a positive
        // count, so a template needing two materials yields a two-entry list.
        List<RewardData> rewardlist = new List<RewardData>();
        if (at.itemNum1>0)
        {
            rewardlist.Add(GetSingleRewardData(at.itemId1, at.itemType1, at.itemNum1));
        }
        if (at.itemNum2>0)
        {
            rewardlist.Add(GetSingleRewardData(at.itemId2, at.itemType2, at.itemNum2));
        }
        if (at.itemNum3>0)
        {
            rewardlist.Add(GetSingleRewardData(at.itemId3, at.itemType3, at.itemNum3));
        }
        if (at.itemNum4 > 0)
        {
            rewardlist.Add(GetSingleRewardData(at.itemId4, at.itemType4, at.itemNum4));
        }
        return rewardlist;
    }

    private RewardData GetSingleRewardData(int id, int type, int count)
    {
       return new RewardData() { rewardId = id, rewardKind = type, rewardCount = count };
    }
    /// <summary>
    /// 兑换一次
    /// </summary>
    private void exchengeHander(GameObject go)
    {
        // Publishes this item's template to the panel's static field before sending, so
        // ExchangeRequestSucc can show what was received.
        if (isAbletoExchange)
        {
            OperationActivityInstanceMaterialExchangePanel.currentdata = currentdata;
            ActivityCGMessage.CG_Request_Exchange(currentdata.exchangeId, true);
        }
        // Cleared even when nothing was sent, which blocks repeat requests from this item until
        // the next SetInfo resets the flag.
        isAbletoExchange = false;
    }

    private bool IsAableToExchange()
    {
        // Needs every material in stock and a used count below the limit: with time 3 and 3 used,
        // it returns false even when all materials are owned.
        if (isAbletoExchange && haveExchangeTime < currentdata.time)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 按钮状态
    /// </summary>
    /// <param name="isable"></param>
    public void SetBtnStatus(bool isable)
    {
        btn.isEnabled = isable;
        activeLabel.SetActive(isable);
        unactiveLabel.SetActive(!isable);
        // The click handler is detached when the button is disabled, so a disabled item sends
        // nothing through exchangeBtn.
        if (isable)
        {
            exchangeBtn.onClick = exchengeHander;
        }
        else
        {
            exchangeBtn.onClick = null;
        }
    }
}//Class_end




public class OperationActivityInstanceMaterialExchangePanel : UIPanelCtrlBase
{
    public UISuperGrid myGrid;
    public GameObject  prefabMsgItem;

    public UILabel timeLabel;
    public UICountDownTimer countDownTimer;
    public UITextureCtrl textureCtr;
    public UILabel tipsLabel;
    /// <summary>
    /// Set by an item just before its exchange request and read by ExchangeRequestSucc; _OnOpen and
    /// that callback set it back to null.
    /// </summary>
    public static ActivityExchangeTemplateVO currentdata;//全局 兑换对象

    /// <summary>
    /// True only for the first grid fill after opening; later refreshes pass false, so only that
    /// first fill moves the list to the top.
    /// </summary>
    private bool isRefreshToTop = true;//是否刷新界面到顶部。
    /// <summary>
    /// 开始  读取图片
    /// </summary>
    void Start()
    {
        // Uses the first template's texture and leaves the texture unchanged when there are no
        // templates.
        if (ActivityExchangeTemplateVODataCenter.instance.array.Length>0)
        {
            textureCtr.SetTexture(ActivityExchangeTemplateVODataCenter.instance.array[0].texture);
        }
    }
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        isRefreshToTop = true;

        OperationActiviyData activityData = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.EXCHANGE_ACTIVITY);

        if (activityData != null)
        {
            tipsLabel.text = activityData.activityListData.activityNotice;
        }
        else
        {
            tipsLabel.text = string.Empty;
        }

        // Dropping any earlier template means ExchangeRequestSucc shows a popup only for an
        // exchange sent during this opening.
        currentdata = null;
    
        // The three callbacks registered here are removed again in _OnClose; the list is then
        // requested at once.
        DynamicDataCenter.RequestData(EmDataType.OperationActivityExchangeData, UpdateMyMsgPanel,true);
        DynamicDataCenter.RequestData(EmDataType.OperationActivityExchangeRequest, ExchangeRequestSucc,true);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, ShowMoneyNum,true);
        UpdateExchangeList();
    }
    void ShowMoneyNum(params object[] paras)
    {
        // A player-info change requests the exchange data again, so the items rebuild their owned
        // counts.
        UpdateExchangeList();
    }
    /// <summary>
    /// 请求兑换成功
    /// </summary>
    /// <param name="paras"></param>
    void ExchangeRequestSucc(params object[] paras)
    {
        // With currentdata null, for example after _OnOpen cleared it, no popup is shown, but the
        // list is still refreshed.
        if (currentdata!=null)
        {
            CommonRewardPanel.Clear();
            CommonRewardPanel.NewItem(currentdata.rewardType, currentdata.rewardId, currentdata.rewardNum);
            CommonRewardPanel.ShowList();
        }


        currentdata = null;
        UpdateExchangeList();
    }

    /// <summary>
    /// 刷新兑换列表
    /// </summary>
    /// <param name="paras"></param>
    void UpdateExchangeList(params object[] paras)
    {
       
        ActivityCGMessage.CG_Exchange_Data();
    }
    /// <summary>
    /// 更新活动界面
    /// </summary>
    public void UpdateMyMsgPanel(params object[] paras)
    {
        // Calls without a message are ignored; otherwise paras[0] must be a GC_Exchange_Data_Msg.
        if (paras == null || paras.Length == 0)
		{
			return;
		}
        GC_Exchange_Data_Msg emsg = (GC_Exchange_Data_Msg)paras[0];
        List<ActivityExchangeTemplateVO> exlist = StaticDataCenter.GetExchangeTemplateVOListBy2Id(emsg.activityId);
        // The remaining time is scaled by 1000 for the count-down, so 90.5 becomes 90500.
        long totalTime= (long)(ActivitydataCenter.instanceMaterialExchangeRemianTime * 1000);
        //剩余时间
        if (totalTime> 0)
        {
            countDownTimer.StartCountDown(totalTime, gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
            countDownTimer.SetShowTimeFunc(ShowTimeFunc);
        }
        else
        {
            // With no time left the player gets the over tip and the panel is closed; the grid
            // below is still filled.
            TimeOverToClose();
            CloseClick();
        }



        myGrid.SetInfoList<ActivityExchangeTemplateVO>(exlist, prefabMsgItem, false, isRefreshToTop);
        isRefreshToTop = false;

    }

    void ShowTimeFunc(long time, UILabel timeLabel)
    {
        // The count-down passes milliseconds; after converting to seconds, whole days are split
        // off using ChargeDataCenter.DayHaveSec and shown before the remaining time, otherwise
        // only the time string is shown.
        time = time/1000;
        timeLabel.text = MUtils.GetTimeString(time);
        long day = time / ChargeDataCenter.DayHaveSec;
        if (day > 0)
        {
            time = time - day * ChargeDataCenter.DayHaveSec;
            timeLabel.text = day + StormLocalization.Get("Id_General_Day") + MUtils.GetTimeString(time);
        }
        else
        {
            timeLabel.text = MUtils.GetTimeString(time);
        }
    }
    void TimeOver()
    {
        // Target of the TimeOver name given to StartCountDown with this gameObject; it only shows
        // the tip and leaves the panel open.
        TimeOverToClose();
    }

    /// <summary>
    /// 时间到了的提示
    /// </summary>
    private  void TimeOverToClose()
    {
        UIPopTipsManager.PopText(StormLocalization.Get("Exchange_is_over"), true);
    }
    protected override void _OnClose()
    {
        // Removes exactly the three callbacks registered in _OnOpen before the base close.
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityExchangeData, UpdateMyMsgPanel);
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityExchangeRequest, ExchangeRequestSucc);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, ShowMoneyNum);
        base._OnClose();


    }


}//Class_end
