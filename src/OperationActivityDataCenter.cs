/*
 * Keeps the client's shared list of operation activities and a set of related flags, filled from
 * server messages and read by UI panels and other data centers. Entries reach activityList in two
 * ways: server list messages add, change or remove them by activityId, and function templates
 * create entries marked with activityId -1 that are keyed by activityType. Later detail messages
 * look up the matching entry, attach their detail object to it and pass it on through
 * DynamicDataCenter.ReceiveData so listeners can redraw. Query methods filter the same list by
 * activityKind, by type or by the display exclusion list, and extension methods parse the
 * '#'-separated progress strings of activity items. Separate static fields hold the state for the
 * level red packet, the level recommendation and preferential countdown, seckill gifts, the
 * comeback panel and the double-reward flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 运营活动的数据管理类（新的运营活动要写在这个类里面）
/// </summary>
public static class OperationActivityDataCenter
{
    //说明：
    //活动分成两类：1只进行展示，1有具体的展示逻辑
    //1的流程是:游戏开启,显示活动->检查活动预留时间->显示活动详情->发送奖励->刷新

    //2的流程是:游戏开启登录,显示活动->检查活动预留时间->检查领奖状态->显示活动详情->去购买提供礼包->检查领奖状态->显示活动详情->发送奖励->刷新

    private static List<OperationActiviyData> activityList = new List<OperationActiviyData>();//所有显示的活动

    /// <summary>
    /// Event names are the ActivityType enum name of an entry's type field. A removal fires with no
    /// payload; adding a new entry or modifying one fires with the OperationActiviyData as payload.
    /// </summary>
    public static EventDispatcher eventDispatcher = new EventDispatcher();//和活动相关的派发的事件

    /// <summary>
    /// 限时招募的英雄ID
    /// </summary>
    public static int LimitRecruitHeroId = 0;

    /// <summary>
    /// 每天的礼包是否领取标识
    /// </summary>
    public static bool hasGetDailyGift = false;

    /// <summary>
    /// 记录是否开启了(点击红包)
    /// </summary>
    public static bool isOpenLvRedPacket = false;

    /// <summary>
    /// 记录属性红包的信息
    /// </summary>
    public static GC_FeeLv_Info_Msg lvRedPacketMsg;

    /// <summary>
    /// 双倍副本奖励标识
    /// </summary>
    static int _doubleWar;

    /// <summary>
    /// 3倍精英副本标识
    /// </summary>
    static int _doubleEliteWar;

    /// <summary>
    /// 爬塔双倍标识
    /// </summary>
    static int _doubleClimb;

    /// <summary>
    /// 试炼双倍标识
    /// </summary>
    static int _doubleTrial;

    #region 更新双倍副本奖励
    /// <summary>
    /// The four double-reward values are read-only from outside; only ReceiveDoubleWar writes their
    /// backing fields, and RemoveAllData does not reset them.
    /// </summary>
    public static int doubleWar
    {
        get { return _doubleWar; }
    }

    /// <summary>
    /// 3倍精英副本标识
    /// </summary>
    public static int doubleEliteWar
    {
        get { return _doubleEliteWar; }
    }

    /// <summary>
    /// 爬塔双倍标识
    /// </summary>
    public static int doubleClimb
    {
        get { return _doubleClimb; }
    }

    /// <summary>
    /// 试炼双倍标识
    /// </summary>
    public static int doubleTrial
    {
        get { return _doubleTrial; }
    }


    #endregion

    /// <summary>
    /// 建议等级推荐：0表示不显示，1表示没任官，2表示可选，3表示已选
    /// </summary>
    public const int LvRecommend_None = 0;
    /// <summary>
    /// Values of showLvRecommend. In this class only LvRecommend_Already is compared against:
    /// UpdateLevelRecommend opens the recommendation panel when the value changes to it.
    /// </summary>
    public const int LvRecommend_Cannot = 1;
    public const int LvRecommend_Can = 2;
    public const int LvRecommend_Already = 3;

    /// <summary>
    /// 等级特权：0表示没选，1表示展示
    /// </summary>
    public const int LvPreferential_None = 0;
    /// <summary>
    /// Value of showLvPreferential. ShowRecommendPreferential copies the server value straight into
    /// that field without checking it against these constants.
    /// </summary>
    public const int LvPreferential_Show = 1;

    /// <summary>
    /// 等级推荐：0表示不显示，1表示没任官，2表示可选，3表示已选
    /// </summary>
    public static int showLvRecommend = LvRecommend_None;

    /// <summary>
    /// 等级特权：0表示没选，1表示展示
    /// </summary>
    public static int showLvPreferential = LvPreferential_None;

    /// <summary>
    /// (新，已使用)
    /// 选择等级推荐的服务器时间：特权剩余时间=preferentialTime-(osTimeMS-preferentialOsTimeMS)
    /// </summary>
    public static long preferentialServerTime;

    /// <summary>
    /// (新，已使用)
    /// 服务器剩余时间：特权剩余时间=preferentialTime-(osTimeMS-preferentialOsTimeMS)
    /// </summary>
    public static long preferentialTime;

    /// <summary>
    /// (新，已使用)
    /// 等级特权表现:1-20的奖励包下标
    /// </summary>
    public static int preferentialLv;

    /// <summary>
    /// (新，已使用)
    /// 选择等级推荐的限时礼包
    /// </summary>
    public static List<LvPreferential> preferentialList = new List<LvPreferential>();

    /// <summary>
    /// 触发隐藏的秒杀礼包数据群
    /// </summary>
    public static GC_Show_SeckillGift_Detail_Msg seckillGiftMsg;

 /// <summary>
 /// Holds the last message from ReceiveComebackRole whatever its status. RemoveAllData does not
 /// clear it.
 /// </summary>
 public static GC_Comeback_Role_Msg comebackRoleMsg;


    #region Debug
    /// <summary>
    /// 测试弹板数据
    /// </summary>
    public static void Test()
    {

        //创建数据，进行显示测试
        int i = 0;

        // Builds three list-template entries and then one exchange entry, all with activityId 1,
        // so any lookup by id finds the first of them. Traced: i=0 gives isHot 0, modelType 1,
        // globalRewardState 0; i=1 gives isHot 1, modelType 2, state 1; i=2 gives isHot 0,
        // modelType 1, state 2. Each entry gets 5 items holding 10 rewards each.
        for (i = 0; i < 3; i++)
        {
            OperationActiviyData aol = new OperationActiviyData();
            activityList.Add(aol);
            aol.activityListData = new ActivityList();
            aol.activityListData.activityId = 1;
            aol.activityListData.isHot = i % 2;
            aol.activityListData.activityName = "test_name_" + i;
            aol.activityListData.activityNotice = "test_notice_" + i;
            aol.activityListData.modelType = (i % 2) + 1;
            aol.activityItemDetail = new GC_Show_ActivityDetail_Msg();

            GC_Show_ActivityDetail_Msg ad = aol.activityItemDetail;
            ad.activityId = 1;
            ad.globalRewardState = i % 3;
            ad.curDay = 3;
            //第二层
            int j = 0;
            // Each of the 5 items gets activityItemId 0 to 4, the fixed progress text and
            // rewardState 0. That state means the per-id HasReward sees a reward only through
            // globalRewardState, which is 1 only for the i=1 entry.
            for (j = 0; j < 5; j++)
            {
                ActivityItemBean adi = new ActivityItemBean();
                ad.activityItemBeanList.Add(adi);
                adi.activityItemId = j;
                adi.progress = "充值 10/100";
                adi.rewardState = 0;

                //第三层
                int k = 0;
                for (k = 0; k < 10; k++)
                {
                    RewardData rd = new RewardData();
                    adi.itemRewardList.Add(rd);
                    rd.rewardKind = (int)EItemType.NormalItem;
                    rd.rewardId = k;
                    rd.rewardCount = k;
                }
            }
        }

        //兑换类的测试数据
        OperationActiviyData aol2 = new OperationActiviyData();
        activityList.Add(aol2);
        aol2.activityListData = new ActivityList();
        aol2.activityListData.activityId = 1;
        // The outer loop has finished here, so i is 3: the exchange entry gets isHot 1 and the
        // name "test_name_3".
        aol2.activityListData.isHot = i % 2;
        aol2.activityListData.activityName = "test_name_" + i;
        aol2.activityListData.activityNotice = "test_notice_" + i;
        aol2.activityListData.modelType = (int)ActivtyTemplateType.Exchange;
        aol2.activityExchangeDetail = new GC_Show_ExchangeDetail_Msg();
        aol2.activityExchangeDetail.exchangeActivityItemList =
            new List<ExchangeActivityItemBean>();

        //第一层
        int a = 0;
        for (a = 0; a < 15; a++)
        {
            ExchangeActivityItemBean eaib = new ExchangeActivityItemBean();
            aol2.activityExchangeDetail.exchangeActivityItemList.Add(eaib);
            eaib.afterConsumeList = new List<RewardData>();
            eaib.itemRewardList = new List<RewardData>();

            //第二层
            int j = 0;
            // This inner loop runs once, with j=0. Each of the 15 exchange items therefore holds
            // one NormalItem cost and one Silver reward, both with id 0 and count 0.
            for (j = 0; j < 1; j++)
            {
                RewardData rd = new RewardData();
                rd.rewardKind = (int)EItemType.NormalItem;
                rd.rewardId = j;
                rd.rewardCount = j;
                eaib.afterConsumeList.Add(rd);


                RewardData rd2 = new RewardData();
                rd2.rewardKind = (int)EItemType.Silver;
                rd2.rewardId = j;
                rd2.rewardCount = j;
                eaib.itemRewardList.Add(rd2);
            }

        }
    }
    #endregion

    /// <summary>
    /// 申请运营活动局部静态数据
    /// </summary>
    public static void RequestOperationActivityStaticData()
    {
        // The callback is registered with DynamicDataCenter before the request message is sent, so
        // the reply is routed to OnReceiveStaticData.
        DynamicDataCenter.RequestData(EmDataType.OPERATIONACTIVITYSTATICLIST, OnReceiveStaticData, true);
        ActivityCGMessage.CG_Resident_Info(true);
    }

    private static void OnReceiveStaticData(params object[] paras)
    {
        // An empty callback returns early without removing the registration, so a later call of
        // this data type still reaches this method.
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        // Removing the data and callback right away means a later delivery of this type does not
        // rebuild the list or reopen the panel.
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.OPERATIONACTIVITYSTATICLIST);
        // Walks backwards so that removing an item does not shift the next unvisited one. Only
        // template-made entries (activityId -1) from an earlier response are dropped; entries from
        // server list messages stay.
        for (int i = activityList.Count - 1; i > -1; i--)
        {
            if (activityList[i].activityListData != null)
            {
                if (activityList[i].activityListData.activityId == -1)
                {
                    activityList.Remove(activityList[i]);
                }
            }
        }
        // functionIdList and endTime are read as parallel lists, where index i pairs a function id
        // with its end time. endTime must therefore be at least as long as functionIdList.
        GC_Resident_Info_Msg staticDataActivityList = paras[0] as GC_Resident_Info_Msg;
        for (int i = 0; i < staticDataActivityList.functionIdList.Count; i++)
        {
            CreateOperationActivityByStaticData(staticDataActivityList.functionIdList[i],
                                                staticDataActivityList.endTime[i]);
        }

        // The panel opens only after the list has been rebuilt, so it reads the fresh template
        // entries.
        UIPanelManagerLocal.instance.OpenPanel("City/OperationActivity");
    }

    /// <summary>
    /// 通过活动模版生成活动
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="endTime"></param>
    public static void CreateOperationActivityByStaticData(int functionId, long endTime)
    {
        // A function id with no template is skipped silently, so the panel can show fewer entries
        // than the server listed.
        FunctionTemplateVO templateVO = FunctionTemplateVODataCenter.GetTemplateVO(functionId, false);
        if (templateVO != null)
        {
            OperationActiviyData operationActivity = new OperationActiviyData();
            operationActivity.activityListData = new ActivityList();
            // The id -1 marks entries built from templates. ShowStaticDataActivityDetail matches
            // these by activityType instead of id, and OnReceiveStaticData removes them before
            // each rebuild.
            operationActivity.activityListData.activityId = -1;
            operationActivity.activityListData.activityType = templateVO.TypeID;
            operationActivity.activityListData.modelType = templateVO.statusID;
            // activityKind 1 is the kind that GetOperationActivityListShowInPanel returns,
            // provided the type also passes CheckActivityIsShowInPanel.
            operationActivity.activityListData.activityKind = 1;
            operationActivity.activityListData.endTime = endTime;
            operationActivity.activityListData.activityPic = templateVO.pictureID;
            operationActivity.activityListData.activityName = StormLocalization.Get(templateVO.ActivityName);
            activityList.Add(operationActivity);
        }
    }

    private static void AddOperationAcvity()
    {

    }

    /// <summary>
    /// 收到等级红包数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ShowLevelRedPacket(GC_FeeLv_Info_Msg msg)
    {
        // The message is kept for later readers. isOpen equal to 1 means opened, and any other
        // value means not opened.
        lvRedPacketMsg = msg;
        isOpenLvRedPacket = msg.isOpen == 1 ? true : false;
        // An open cash red packet panel is updated directly; otherwise only the red point for the
        // level red packet is refreshed.
        if (UIRedPacketOpenCashPanel.instance != null)
        {
            UIRedPacketOpenCashPanel.instance.UpdateData(CashRedPacketType.LevelRedPacket, msg);
        }
        else
        {
            RedPointManager.GetInstance().LevelRedPacket();
        }
    }

    /// <summary>
    /// (废弃)收到运营活动数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ShowAcitivity(GC_Show_Activity_Msg msg)
    {
        var activityLs = msg.activityList;
        foreach (ActivityList aol in activityLs)
        {
            switch (aol.activityType)
            {
                // This overrides whatever modelType the server sent for this activityType, so such
                // entries are always handled with the Jump template.
                case 367:
                    {
                        aol.modelType = (int)ActivtyTemplateType.Jump;
                        break;
                    }
            }

            // operType 0 removes, 1 adds and 2 modifies. Entries with any other operType value are
            // ignored apart from the type override above.
            if (aol.operType == 0)
            {//删除
                OperationActiviyData operationActivity = null;
                // The loop does not break, so if several entries share the id, the last one is
                // removed and fires the event.
                foreach (OperationActiviyData oad in activityList)
                {
                    if (oad.activityListData.activityId == aol.activityId)
                    {
                        operationActivity = oad;
                    }
                }
                if (operationActivity != null)
                {
                    //删除的时候把按钮也删除
                    eventDispatcher.DispatchEvent(((ActivityType)operationActivity.activityListData.type).ToString());

                    activityList.Remove(operationActivity);
                }
            }
            else if (aol.operType == 1)
            {//添加

                // An add for an id already present replaces the list data in place and fires no
                // event. Only a genuinely new entry fires the event that shows its entry button.
                bool isExist = false;
                foreach (OperationActiviyData oad in activityList)
                {
                    if (oad.activityListData.activityId == aol.activityId)
                    {
                        isExist = true;
                        oad.activityListData = aol;
                    }
                }
                if (!isExist)
                {
                    OperationActiviyData operationActivity = new OperationActiviyData();
                    operationActivity.activityListData = aol;
                    activityList.Add(operationActivity);
                    //添加活动时，展示活动入口
                    eventDispatcher.DispatchEvent(((ActivityType)operationActivity.activityListData.type).ToString(), operationActivity);
                }
            }
            else if (aol.operType == 2)
            {//修改
                // A modify updates and fires an event for every entry with that id. An unknown id
                // does nothing: a modify never adds an entry.
                foreach (OperationActiviyData oad in activityList)
                {
                    if (oad.activityListData.activityId == aol.activityId)
                    {
                        oad.activityListData = aol;

                        eventDispatcher.DispatchEvent(((ActivityType)oad.activityListData.type).ToString(), oad);
                    }
                }
            }
        }

        // The list is re-sorted by activityType after each batch, which fixes the order that the
        // Get* list methods return.
        activityList.Sort(SortActivityList);

        if (MainCityUIPanel.instance != null)
        {
            MainCityUIPanel.instance.ResetTopBtnGroup();
        }

        // The whole message is forwarded after the list and the top buttons are updated, so
        // listeners see the new state.
        DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowList, msg);
    }


    /// <summary>
    /// 按活动类型排序
    /// </summary>
    /// <param name="left"></param>
    /// <param name="right"></param>
    /// <returns></returns>
    public static int SortActivityList(OperationActiviyData left, OperationActiviyData right)
    {
        if (left == null || right == null ||
            left.activityListData == null || right.activityListData == null)
        {
            return -1;
        }
        // Sorts ascending by activityType. For example, types 5 and 12 compare as negative, so 5
        // comes first.
        return left.activityListData.activityType.CompareTo(right.activityListData.activityType);
    }

    /// <summary>
    /// (废弃)收到运营活动详情数据
    /// 单收到详细数据后 执行以下两个方法：
    /// （1） 需要从服务器获取数据的
    ///     DynamicDataCenter.ReceiveData(EmDataType.StaticDataOperationActivityShowItemDetail,
    ///                           operationActiviyData);
    /// （2） 需从静态表获取数据的
    ///     DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail,
    ///                                   operationActiviyData); 
    /// </summary>
    /// <param name="msg"></param>
    public static void ShowActivityDetail(GC_Show_ActivityDetail_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData operationActiviyData = null;
        // Only the first entry with the id gets the detail; the loop breaks after it.
        foreach (OperationActiviyData oa in activityList)
        {
            if (oa.activityListData.activityId == msg.activityId)
            {
                operationActiviyData = oa;
                operationActiviyData.activityItemDetail = msg;
                break;
            }
        }

        // The red point is computed even when no entry matched. In that case HasReward returns
        // false, so 0 is sent. The event name appends the id, for example "OperationActivity12"
        // for id 12.
        bool hasReward = HasReward(msg.activityId);

        //更新红点
        int boolToInt = hasReward ? 1 : 0;
        RedPointManager.GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.OperationActivity.ToString() + msg.activityId, boolToInt);

        if (operationActiviyData != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail,
                                          operationActiviyData);
        }
    }

    /// <summary>
    /// (Receive) 从静态表获取数据的
    /// </summary>
    /// <param name="msg"></param>
    public static void ShowStaticDataActivityDetail(GC_Resident_Activity_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData operationActiviyData = null;
        foreach (OperationActiviyData oa in activityList)
        {
            // Only template-made entries are considered, and the message's activityId is compared
            // with their activityType, which is the function id set at creation.
            if (oa.activityListData.activityId == -1)
            {
                if (oa.activityListData.activityType == msg.activityId)
                {
                    operationActiviyData = oa;

                    GC_Show_ActivityDetail_Msg showActivityDetail = new GC_Show_ActivityDetail_Msg();
                    showActivityDetail.startTime = msg.startTime;
                    showActivityDetail.endTime = msg.endTime;
                    showActivityDetail.activityItemBeanList = new List<ActivityItemBean>();
                    FunctionTemplateVO templte = null;
                    GiftsTemplateVO giftTemplte = null;
                    // Each gift bean, except those with status 3 or 4, becomes one
                    // ActivityItemBean in a freshly built detail message.
                    for (int i = 0; i < msg.activityGiftBeanList.Count; i++)
                    {
                        //状态为3、4不显示
                        if (msg.activityGiftBeanList[i].status == 3 || msg.activityGiftBeanList[i].status == 4)
                        {
                            continue;
                        }
                        ActivityItemBean activityItemBean = null;
                        // The function template is looked up again for every gift, and a missing
                        // one is only logged; the item is still built from the gift template.
                        templte = GetFunctionTemplateVOByFuncId(msg.activityId);
                        giftTemplte = GiftsTemplateVODataCenter.GetTemplateVO(msg.activityGiftBeanList[i].id, true);
                        if (templte == null)
                            Debug.LogError("FunctionTemplateVO doesn't excisted ID " + msg.activityId);
                        if (activityItemBean == null)
                        {
                            activityItemBean = new ActivityItemBean();
                        }
                        activityItemBean.jumpTo = giftTemplte.statusID.ToString();
                        // Packs eight '#'-separated fields into progress: buy times, limit, VIP
                        // exp, surplus time, start time, end time, gift id and open level.
                        // GetLimitNum returns 0 for this form because it expects exactly two
                        // fields.
                        activityItemBean.progress = string.Format("{0}#{1}#{2}#{3}#{4}#{5}#{6}#{7}",
                                                                  msg.activityGiftBeanList[i].getBugTimes, giftTemplte.Limit, giftTemplte.vipExp,
                                                                  msg.activityGiftBeanList[i].surplusTime, msg.startTime, msg.endTime,
                                                                  giftTemplte.ID, giftTemplte.openLevel);
                        activityItemBean.rewardState = msg.activityGiftBeanList[i].status;
                        // A gift template has up to four reward slots, and a slot counts only when
                        // its itemType is above 0.
                        if (giftTemplte.itemType1 > 0)
                        {
                            RewardData rewardData = new RewardData();
                            rewardData.rewardKind = giftTemplte.itemType1;
                            rewardData.rewardId = giftTemplte.itemID1;
                            rewardData.rewardCount = giftTemplte.itemNum1;
                            // The first slot creates or resets the list, and slots 2 to 4 append
                            // to it.
                            if (activityItemBean.itemRewardList == null)
                            {
                                activityItemBean.itemRewardList = new List<RewardData>();
                            }
                            else
                            {
                                activityItemBean.itemRewardList.Clear();
                            }
                            activityItemBean.itemRewardList.Add(rewardData);
                        }
                        if (giftTemplte.itemType2 > 0)
                        {
                            RewardData rewardData = new RewardData();
                            rewardData.rewardKind = giftTemplte.itemType2;
                            rewardData.rewardId = giftTemplte.itemID2;
                            rewardData.rewardCount = giftTemplte.itemNum2;
                            activityItemBean.itemRewardList.Add(rewardData);
                        }
                        if (giftTemplte.itemType3 > 0)
                        {
                            RewardData rewardData = new RewardData();
                            rewardData.rewardKind = giftTemplte.itemType3;
                            rewardData.rewardId = giftTemplte.itemID3;
                            rewardData.rewardCount = giftTemplte.itemNum3;
                            activityItemBean.itemRewardList.Add(rewardData);
                        }
                        if (giftTemplte.itemType4 > 0)
                        {
                            RewardData rewardData = new RewardData();
                            rewardData.rewardKind = giftTemplte.itemType4;
                            rewardData.rewardId = giftTemplte.itemID4;
                            rewardData.rewardCount = giftTemplte.itemNum4;
                            activityItemBean.itemRewardList.Add(rewardData);
                        }
                        showActivityDetail.activityItemBeanList.Add(activityItemBean);
                    }
                    // The entry's detail is replaced as a whole on each message, and the outer
                    // loop stops at the first matching entry.
                    operationActiviyData.activityItemDetail = showActivityDetail;
                    break;
                }
            }
        }


        if (operationActiviyData != null)
        {
            // This path uses a different data type from the server-side detail path, so listeners
            // can tell template-made activities apart.
            DynamicDataCenter.ReceiveData(EmDataType.StaticDataOperationActivityShowItemDetail,
                                          operationActiviyData);
        }
    }


    /// <summary>
    /// (废弃)收到运营活动兑换详情数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ShowActivityDetail(GC_Show_ExchangeDetail_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData operationActiviyData = null;
        foreach (OperationActiviyData oa in activityList)
        {
            // Same lookup pattern as the other detail handlers, but it stores the exchange detail
            // on the first entry with the id.
            if (oa.activityListData.activityId == msg.activityId)
            {
                operationActiviyData = oa;
                operationActiviyData.activityExchangeDetail = msg;
                break;
            }
        }
        if (operationActiviyData != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail,
                                          operationActiviyData);
        }
    }

    /// <summary>
    /// 收到运营活动充值大回馈的数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ShowActivityDetail(GC_Show_GodGamblingDetail_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData activityData = null;
        foreach (OperationActiviyData data in activityList)
        {
            // Stores the message as the jump detail. ReceiveDoubleWar writes this same field with
            // a message it builds itself.
            if (data.activityListData.activityId == msg.activityId)
            {
                activityData = data;
                activityData.activityJumpDetail = msg;
                break;
            }
        }
        if (activityData != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail,
                                          activityData);
        }
    }

    /// <summary>
    /// 收到运营活动限时充值的数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ShowActivityDetail(GC_Show_Daily_Deal_Detail_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData activityData = null;
        foreach (OperationActiviyData data in activityList)
        {
            // Stores the message as the daily recharge detail of the first entry with the id.
            if (data.activityListData.activityId == msg.activityId)
            {
                activityData = data;
                activityData.activityDailyRecharge = msg;
                break;
            }
        }
        if (activityData != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail,
                                          activityData);
        }
    }

    /// <summary>
    /// 收到每日礼包的领取状态
    /// </summary>
    /// <param name="msg"></param>
    public static void OnDailyGiftReceived(GC_Show_Activity_Box_Msg msg)
    {
        // box_state equal to 1 means the daily gift was taken, and any other value means it was
        // not.
        hasGetDailyGift = msg.box_state == 1 ? true : false;
    }

    /// <summary>
    /// 收到的消息列表里面只有显示在活动面板的数据
    /// </summary>
    /// <returns></returns>
    public static List<OperationActiviyData> GetOperationActivityListShowInPanel()
    {
        // An entry needs both checks: its type must not be excluded from the panel, and its
        // activityKind must be 1.
        List<OperationActiviyData> operationActiviyDatas = new List<OperationActiviyData>();
        for (int i = 0; i < activityList.Count; i++)
        {
            if (!CheckActivityIsShowInPanel(activityList[i]))
            {
                continue;
            }
            if (activityList[i].activityListData.activityKind == 1)
            {
                operationActiviyDatas.Add(activityList[i]);
            }
        }
        return operationActiviyDatas;
    }

    /// <summary>
    /// 切出腾讯专用活动部分
    /// </summary>
    public static List<OperationActiviyData> GetOperationTencentActivity()
    {
        List<OperationActiviyData> pData = new List<OperationActiviyData>();
        for (int i = 0; i < activityList.Count; i++)
        {
            // Selects only entries of activityKind 2, with no display filter applied.
            if (activityList[i].activityListData.activityKind == 2)
            {
                pData.Add(activityList[i]);
            }
        }
        return pData;
    }

    /// <summary>
    /// 切出加入蓝钻的活动部分
    /// </summary>
    public static List<OperationActiviyData> GetOperationBlueDiamondActivity()
    {
        // Selects only entries of activityKind 3, with no display filter applied.
        List<OperationActiviyData> pData = new List<OperationActiviyData>();
        for (int i = 0; i < activityList.Count; i++)
        {
            //已完成注册的活动数据也一并显示
            if (activityList[i].activityListData.activityKind == 3)
            {
                pData.Add(activityList[i]);
            }
        }
        return pData;
    }

    /// <summary>
    /// 检查数据是否满足当前展示条件（预留扩展）
    /// </summary>
    /// <param name="oaData"></param>
    public static bool CheckActivityIsShowInPanel(OperationActiviyData oaData)
    {
        //判断条件
        if (oaData.activityListData.type == (int)ActivityType.GIFTSELLACTIVETY_FIRST_CHARGE_DOUBLE ||
            oaData.activityListData.type == (int)ActivityType.FIND_BACK_RESOURCE_ACTIVITY ||
            oaData.activityListData.type == (int)ActivityType.BLUEDIAMOND_WEEKLY ||
            oaData.activityListData.type == (int)ActivityType.ACTIVITY_TYPE_PETREADME ||
            oaData.activityListData.type == (int)ActivityType.BLACKMARKET ||
            oaData.activityListData.type == (int)ActivityType.NEWPARTITION ||
            oaData.activityListData.type == (int)ActivityType.GIFTSELLACTIVETY_PRIVATRLETTER ||
            oaData.activityListData.type == (int)ActivityType.GIFTSELLACTIVETY_INVEST ||
            oaData.activityListData.type == (int)ActivityType.ACTIVITY_TYPE_GATHER ||
            oaData.activityListData.type == (int)ActivityType.ACTIVITY_TYPE_PETREADME_III ||
            oaData.activityListData.type == (int)ActivityType.ACTIVITY_TYPE_PURPLE_ALCHEMY ||
            oaData.activityListData.type == (int)ActivityType.ACTIVITY_TYPE_DIAMOND_XUNBAO ||
            oaData.activityListData.type == (int)ActivityType.ACTIVITY_TYPE_CROSS_THE_GUARD ||

            oaData.activityListData.type == (int)ActivityType.SEVENDAYSECKILL_ACTIVETY ||  //7天秒杀挂入红点
            oaData.activityListData.type == (int)ActivityType.HUGEAWARD_ARRIVE ||    //重磅福利到！
            oaData.activityListData.type == (int)ActivityType.RECOMEBACK ||   //回归福利
            oaData.activityListData.type == (int)ActivityType.DOUBLEWAR ||   //副本和爬塔双倍
            oaData.activityListData.type == (int)ActivityType.MESSAGE ||//短信验证
            oaData.activityListData.type == (int)ActivityType.WECHAT || //微信验证
            oaData.activityListData.type == (int)ActivityType.ASSISTTIPS   //辅助工具
            )
        {
            // The listed types are left out of the activity panel. Every other type value,
            // including one the enum does not name, is shown.
            return false;
        }

        return true;
    }

    /// <summary>
    /// 检查该类型是否是限制购买次数的活动类型（判断新类型请补充）
    /// </summary>
    public static bool IsRechargeActivity(int activityTypeInt)
    {
        // Only this single type counts as purchase-limited; every other value returns false.
        switch (activityTypeInt)
        {
            case (int)ActivityType.FACEBOOK_GIFT:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// 获取所有运营活动数据
    /// </summary>
    /// <returns></returns>
    public static List<OperationActiviyData> GetAllOperationActiveityList()
    {
        // Returns the shared list itself, not a copy, so changes made by a caller change the state
        // every method here reads.
        return activityList;
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    public static void RemoveAllData()
    {
        // Only the list, the daily gift flag and the seckill message are reset. The red packet,
        // level preferential, double-reward and comeback state survive.
        activityList.Clear();
        hasGetDailyGift = false;

        seckillGiftMsg = null;
    }

    /// <summary>
    /// 是否显示活动按钮
    /// </summary>
    /// <returns></returns>
    public static bool IsOperationVisiable()
    {
        // True if any entry passes the display filter. Unlike GetOperationActivityListShowInPanel,
        // activityKind is not checked.
        bool result = false;
        //1.开关
        if (activityList != null && activityList.Count > 0)
        {
            //2.排除的活动
            foreach (OperationActiviyData data in activityList)
            {
                if (CheckActivityIsShowInPanel(data))
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 通过ID获取ActivityItemBean的方法
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>    
    public static ActivityItemBean GetActivityItemBeanById(this GC_Show_ActivityDetail_Msg activityDetailMsg, int id)
    {
        // Extension method: returns the first item with the matching activityItemId, or null if
        // none has it.
        foreach (ActivityItemBean item in activityDetailMsg.activityItemBeanList)
        {
            if (item.activityItemId == id)
            {
                return item;
            }
        }
        return null;
    }

    // <summary>
    // 添加活动信息文本拓展
    // </summary>
    // <returns>The progress text.</returns>
    // <param name="progress">Progress.</param>
    public static string GetProgressText(this ActivityItemBean itembean)
    {
        // Progress has the form "key#arg1#arg2...". For example, "Recharge#10#100" gives key
        // "Recharge" and arguments "10" and "100".
        string[] str = itembean.progress.Split('#');
        if (str.Length <= 0)
        {
            return string.Empty;
        }
        string type = str[0];
        // Arguments go into ten fixed slots and unused slots stay null. Progress must carry at
        // most ten arguments after the key, or the copy throws.
        string[] formatArgs = new string[10];

        Array.ConstrainedCopy(str, 1, formatArgs, 0, str.Length - 1);
        for (int i = 0; i < formatArgs.Length; ++i)
        {
            // An argument starting with "$" is replaced by the localized text of the rest, so
            // "$abc" becomes StormLocalization.Get("abc").
            if (!string.IsNullOrEmpty(formatArgs[i]) && formatArgs[i].StartsWith("$"))
            {
                string buf = formatArgs[i].Substring(1);
                formatArgs[i] = StormLocalization.Get(buf);
            }
        }

        // The localization key gets a suffix from the reward state: "Recharge" becomes
        // "Recharge_Red" when rewardState is 0 and "Recharge_Green" otherwise.
        if (itembean.rewardState == 0)
        {
            type = type + "_Red";
        }
        else
        {
            type = type + "_Green";
        }

        // The localized string's {0}, {1} and following placeholders take the arguments in order.
        return string.Format(StormLocalization.Get(type), formatArgs);
    }

    // <summary>
    // 添加活动信息文本拓展2
    // </summary>
    // <returns>The progress text.</returns>
    // <param name="progress">Progress.</param>
    public static float GetProgressBarValue(this ActivityItemBean itembean, UILabel text)
    {
        // Parses progress the same way as GetProgressText, including the "$" localization of
        // arguments.
        string[] str = itembean.progress.Split('#');
        if (str.Length <= 0)
        {
            return 0;
        }
        string type = str[0];
        string[] formatArgs = new string[10];
        Array.ConstrainedCopy(str, 1, formatArgs, 0, str.Length - 1);
        for (int i = 0; i < formatArgs.Length; ++i)
        {
            if (!string.IsNullOrEmpty(formatArgs[i]) && formatArgs[i].StartsWith("$"))
            {
                string buf = formatArgs[i].Substring(1);
                formatArgs[i] = StormLocalization.Get(buf);
            }
        }

        // formatArgs always has ten slots, so this test always passes. The bar is built from fields 1
        // and 0, treated as current and max: for "type#100#10" the label shows "10/100" and the
        // bar is 0.1.
        if (formatArgs != null && formatArgs.Length > 3)
        {
            if (text != null)
                text.text = formatArgs[1] + "/" + formatArgs[0];

            // Both fields must parse as numbers or float.Parse throws. With a max of "0", float
            // division gives infinity or NaN instead of throwing.
            return (float.Parse(formatArgs[1]) / float.Parse(formatArgs[0]));
        }
        return 0f;
    }

    /// <summary>
    /// Expects progress of exactly two fields, "used#limit". For example, "3#5" gives 2 and "7#5"
    /// is clamped to 0; any other field count gives 0.
    /// </summary>
    public static int GetLimitNum(this ActivityItemBean itembean)
    {
        string[] str = itembean.progress.Split('#');
        if (str.Length != 2)
        {
            return 0;
        }

        int remaining = int.Parse(str[1]) - int.Parse(str[0]);

        if (remaining < 0)
        {
            remaining = 0;
        }
        return remaining;
    }



    /// <summary>
    /// 限时招募最优方式：显示活动详情
    /// </summary>
    /// <param name="msg"></param>
    public static void ShowLimitRecruitDetail(GC_Show_LimitRecruitDetail_Msg msg)
    {
        // isOpenVip equal to 0 sets the VIP flag to true, and any other value sets it to false.
        RecruitDataCenter.isOpenLimitRecruitVip = msg.isOpenVip == 0 ? true : false;
        // The message is passed on unchanged; the detail panel listens on this data type.
        DynamicDataCenter.ReceiveData(EmDataType.LimitRecruitShowDetail, msg);
    }

    /// <summary>
    /// 限时招募最优方式：更新排行榜
    /// </summary>
    /// <param name="msg"></param>
    public static void UpdateLimitRecruitRank(GC_Update_LimitRecruitRank_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.LimitRecruitUpdateRank, msg);
    }

    /// <summary>
    /// 限时招募最优方式：领取积分
    /// </summary>
    /// <param name="msg"></param>
    public static void UpdateLimitRecruitGetScore(GC_Update_LimitRecruitGetScore_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.LimitRecruitGetScore, msg);
    }

    /// <summary>
    /// 跳转
    /// </summary>
    /// <param name="jumpStr"></param>
    public static void Jump(string jumpStr)
    {
        if (!string.IsNullOrEmpty(jumpStr))
        {
            string tmpStr = jumpStr;
            // These three names start their scenes directly and never go through the panel
            // manager.
            if (tmpStr == "InfiniteTowerPanel")
            {
                Main.StartTowerScene();
            }
            else if (tmpStr == "ArenaPanel")
            {
                Main.StartArenaScene();
            }
            else if (tmpStr == "OrnamentPickPanel")
            {
                Main.StartOrnamentScene(false, false);
            }
            else
            {
                //拆分逗号！ jump to：跳转目标, 跳转后的副本
                string[] jumpArr = tmpStr.Split(',');
                // Other targets have the form "panel" or "panel,id". For example,
                // "City/UIFbLevelPanel,1001" gives the panel and the id 1001. A missing second
                // part leaves the id at -1, and -1 is also the fallback passed to the parse.
                string panelName = jumpArr[0];
                int panelId = -1;
                if (jumpArr.Length > 1)
                {
                    panelId = MUtils.PraseInt(jumpArr[1], -1);
                }
                if ("City/UIFbLevelPanel" == panelName)
                {
                    if (panelId == -1)
                    {//没有跳转副本就打开最后一次的点
                        UIPanelManagerLocal.instance.OpenPanel(panelName);
                    }
                    else
                    {//跳转到对应的副本点
                     //获取点击副本打开的面板
                        BattleNormalSetVO normalTmp = StaticDataCenter.GetBattleNormalTemplate(panelId);
                        // If no battle template exists for the id, nothing opens.
                        if (normalTmp != null)
                        {//panel id 是波ID
                            // The template's waveID is passed as both panel arguments.
                            UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel", normalTmp.waveID, normalTmp.waveID);
                        }
                    }
                }
                else
                {
                    //在跳转时需要发送CG消息，目前只处理了竞技场相关内容
                    if (panelId == -1)
                    {
                        if (panelName.Equals("City/ArenaPanel"))
                        {//从运营活动跳转到竞技场时，有可能为空。此处进行处理
                            // Without arena info the panel does not open yet and a flag is set
                            // instead. The arena request is sent in both cases.
                            if (!ArenaDataCenter.HasArenaInfo())
                            {
                                ArenaPanel.isOpenningPanel = true;
                            }
                            else
                            {
                                UIPanelManagerLocal.instance.OpenPanel(panelName);
                            }
                            ArenaCGMessage.CG_Show_Arena(true);
                        }
                        else
                        {
                            UIPanelManagerLocal.instance.OpenPanel(panelName);
                        }
                    }
                    else
                    {
                        // Any target other than the level panel gets the id as a single panel
                        // argument.
                        UIPanelManagerLocal.instance.OpenPanel(panelName, panelId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取运营活动中某一类型的活动(默认类型类型活动只有一个，若多个需要删除处理，或者加循环处理）
    /// </summary>
    /// <param name="activityType"></param>
    public static bool IsActivityOpen(ActivityType activityType)
    {
        // Matches on the type field, not activityType, and reports only whether a match exists.
        if (activityList == null || activityList.Count == 0)
            return false;

        foreach (OperationActiviyData item in activityList)
        {
            if (item.activityListData.type == (int)activityType)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 某个活动是否有奖励可以领取
    /// </summary>
    /// <param name="activityId">TollGate.Entity.ActivityList.activityId</param>
    /// <returns></returns>
    public static bool HasReward(int activityId)
    {
        if (activityList == null || activityList.Count == 0)
            return false;

        foreach (OperationActiviyData activity in activityList)
        {
            if (activity.activityListData.activityId == activityId)
            {
                if (activity.activityItemDetail == null)
                    return true;//ActivityType.ACTIVITY_RECHARGE_ACCUMULATE 打开限时充值红点。

                else
                {
                    // The non-short-circuit | evaluates Find even when globalRewardState is 1, so
                    // activityItemBeanList must not be null. Any item with rewardState 1 counts as
                    // a reward.
                    return
                    activity.activityItemDetail.globalRewardState == 1 |
                    activity.activityItemDetail.activityItemBeanList.Find(x => x.rewardState == 1) != null;
                }

            }
        }
        return false;
    }

    /// <summary>
    /// 显示在界面中的有没有
    /// </summary>
    /// <returns></returns>
    public static bool HasReward()
    {
        if (activityList == null || activityList.Count == 0)
            return false;

        foreach (OperationActiviyData activity in activityList)
        {
            // Unlike the per-id overload, an activity without detail is skipped rather than
            // counted as having a reward.
            if (activity.activityItemDetail == null)
                continue;
            else
            {
                // Same rule as the per-id overload: a global state of 1 or any item with
                // rewardState 1. It returns at the first activity that has one.
                bool hasReward = activity.activityItemDetail.globalRewardState == 1 |
                     activity.activityItemDetail.activityItemBeanList.Find(x => x.rewardState == 1) != null;
                if (hasReward)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否显示活动按钮
    /// </summary>
    /// <returns></returns>
    public static bool IsShowActivityBtn(int functionID)
    {
        //1.功能是否开启
        bool result = false;
        // Both conditions must hold. The template scan below runs even when the function is
        // closed.
        result = RoleDataCenter.IsFunctionOpened(functionID);
        //2.活动开关检查
        bool isHasActivityAvailable = false;
        // The scan does not use functionID: any open activity template makes this part true.
        foreach (ActivityTemplateVO item in ActivityTemplateVODataCenter.instance.array)
        {
            if (item.IsFunctionOpen())
            {
                isHasActivityAvailable = true;
                break;
            }
        }
        return result && isHasActivityAvailable;
    }

    /// <summary>
    /// 根据活动类型获取活动
    /// </summary>
    /// <param name="activityType"></param>
    /// <returns></returns>
    public static OperationActiviyData GetActivityByTYpe(ActivityType activityType)
    {
        if (activityList == null || activityList.Count == 0)
            return null;

        foreach (OperationActiviyData item in activityList)
        {
            // Returns the first entry whose type matches, even if later entries share that type.
            if (item.activityListData.type == (int)activityType)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// (新) 功能：收到活动弹板(建议等级推荐和等级特权)
    /// 说明：若建议等级推荐status为1或2则弹出建议等级推荐；若lvPreferentialStatus为1则弹出等级特权
    /// </summary>
    public static void ShowRecommendPreferential(GC_Show_Recommend_Preferential_Msg msg)
    {
        Debug.Log("ShowRecommendPreferential");
        // The raw server values are stored, and the top buttons are rebuilt so they reflect them.
        showLvRecommend = msg.lvRecommend;
        showLvPreferential = msg.lvPreferential;
        if (MainCityUIPanel.instance != null)
        {
            MainCityUIPanel.instance.ResetTopBtnGroup();
        }
    }

    /// <summary>
    /// (新) 功能：选择等级推荐
    /// </summary>
    /// <param name="lvRecommend"></param>
    public static void UpdateLevelRecommend(int lvRecommend)
    {
        Debug.Log("UpdateLevelRecommend");
        // Repeating the current value does nothing, so the recommendation panel opens only when
        // the state changes to LvRecommend_Already.
        if (showLvRecommend != lvRecommend)
        {
            showLvRecommend = lvRecommend;
            if (showLvRecommend == LvRecommend_Already)
            {//打开运营活动面板，直接展示内容，预处理操作
                UIPanelManagerLocal.instance.OpenPanel("City/OperationLevelRecommendedPanel");
            }

            if (MainCityUIPanel.instance != null)
            {
                MainCityUIPanel.instance.ResetTopBtnGroup();
            }
        }
    }

    /// <summary>
    /// (新)收到等级特权数据
    /// </summary>
    public static void ShowLevelPreferential(GC_Show_Level_Preferential_Msg msg)
    {
        Debug.Log("ShowLevelPreferential");
        preferentialTime = msg.preferentialTime;
        preferentialLv = msg.preferentialLv;
        preferentialList = msg.lvPreferentialList;
        // The server time at receipt is the start of the countdown that
        // GetLevelPreferentialRemainTime measures from.
        preferentialServerTime = SystemDataCenter.GetServerTime();
        if (MainCityUIPanel.instance != null)
        {
            MainCityUIPanel.instance.ResetTopBtnGroup();
        }
        UIPanelManagerLocal.instance.OpenPanel("City/OperationLevelPreferentialPanel");
    }

    /// <summary>
    /// (新)兑换成功
    /// </summary>
    /// <param name="msg"></param>
    public static void UpdateLevelPreferential(GC_Reward_Level_Preferential_Msg msg)
    {
        Debug.Log("UpdateLevelPreferential");
        preferentialTime = msg.preferentialTime;
        preferentialServerTime = SystemDataCenter.GetServerTime();
        // The claimed entry is appended, which makes IsLevelPreferentialItemAvaliable return false
        // for its level from now on.
        preferentialList.Add(msg.lvPreferential);
        if (UIOperationLevelPreferentialPanel.instance != null)
        {
            UIOperationLevelPreferentialPanel.instance.Init();
        }
    }

    //只有服务器数据包含时才去倒计时
    public static long GetLevelPreferentialRemainTime()
    {
        if (preferentialList == null)
        {
            return 0;
        }
        // Remaining = duration minus time elapsed since receipt. For example, preferentialTime
        // 60000 received at server time 1000 gives 40000 at server time 21000. The result goes
        // negative once the elapsed time exceeds the duration.
        return preferentialTime - (SystemDataCenter.GetServerTime() - preferentialServerTime);
    }

    /// <summary>
    /// (新)检测等级特权是否能领取
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static bool IsLevelPreferentialItemAvaliable(int level)
    {
        if (preferentialList == null)
        {
            // With no list, every level counts as available; otherwise a level is available until
            // an entry with that lv exists.
            return true;
        }
        foreach (var item in preferentialList)
        {
            if (level == item.lv)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 接收限时秒杀礼包数据群
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveSeckillGiftData(GC_Show_SeckillGift_Detail_Msg msg)
    {
        seckillGiftMsg = msg;
        // Listeners for the stage gift are always refreshed. A first-login message additionally
        // shows the pop-up.
        DynamicDataCenter.ReceiveData(EmDataType.OperationStageGift, msg);//刷新在线礼包

        if (msg.islogin == 1)//第一次登陆
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationShowStageGift, msg);//显示限时秒杀弹板界面
        }
        // The top buttons are rebuilt only once the gift chain is finished, which hides its entry
        // icon.
        if (IsSeckillGiftFinish() && MainCityUIPanel.instance != null)//当显示限时秒杀活动的图标
        {
            MainCityUIPanel.instance.ResetTopBtnGroup();
        }
    }

    /// <summary>
    /// 通过传入的ID查找服务器发送回来的限时礼包数据
    /// </summary>
    /// <param name="tempId"></param>
    /// <returns></returns>
    public static SeckillGiftInfo GetGiftInfoById(int tempId)
    {
        // Requires ReceiveSeckillGiftData to have run first, since seckillGiftMsg is read without
        // a null check.
        for (int i = 0; i < seckillGiftMsg.seckillGifList.Count; i++)
        {
            if (seckillGiftMsg.seckillGifList[i].id == tempId)
            {
                return seckillGiftMsg.seckillGifList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取服务器反馈回来限时秒杀礼包的当前下标
    /// </summary>
    /// <param name="tempId"></param>
    /// <returns></returns>
    public static int GetSecKillIndexById(int tempId)
    {
        // Returns -1 when no gift has the id. The index depends on the list order, which
        // IsSeckillGiftFinish changes by sorting.
        for (int i = 0; i < seckillGiftMsg.seckillGifList.Count; i++)
        {
            if (seckillGiftMsg.seckillGifList[i].id == tempId)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 判断限时礼包活动是否完成，完成则隐藏入口图标
    /// </summary>
    /// <returns></returns>
    public static bool IsSeckillGiftFinish()
    {
        if (seckillGiftMsg == null)
            return false;

        // Sorts the stored list in place by id. The chain is finished when the current item is the
        // one with the largest id and isGet is 1. For example, ids [3,1,2] sort to [1,2,3], so
        // activityItemId 3 with isGet 1 returns true.
        seckillGiftMsg.seckillGifList.Sort(CompareToSeckillGifList);
        int count = seckillGiftMsg.seckillGifList.Count;
        return count > 0 &&
               seckillGiftMsg.activityItemId == seckillGiftMsg.seckillGifList[count - 1].id &&    
               seckillGiftMsg.isGet == 1;
    }

    /// <summary>
    /// 继续比较（用sort）
    /// </summary>
    private static int CompareToSeckillGifList(SeckillGiftInfo cur, SeckillGiftInfo other)
    {
        return cur.id.CompareTo(other.id);
    }

    /// <summary>
    /// 兑奖成功
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveEquipExchange(GC_Do_Equip_Exchage_Msg msg)
    {
        #region 兑换的相关奖励
        // The reward pop-up appears only when the exchange template exists; the message is
        // forwarded either way.
        EquipExchangeTemplateVO eeTemp = EquipExchangeTemplateVODataCenter.GetTemplateVO(msg.id, true);
        if (eeTemp != null)
        {
            CommonRewardPanel.Clear();
            CommonRewardPanel.NewItem(eeTemp.rewardType, eeTemp.rewardId, eeTemp.rewardNum);
            CommonRewardPanel.ShowList(null);
        }
        #endregion
        DynamicDataCenter.ReceiveData(EmDataType.OperationActivityExchangeEquipData, msg);
    }

    /// <summary>
    /// 重磅福利到活动的数据请求相关
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveHugeAwardArriveData(GC_Show_Favorable_Data_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.HugeAwardArrive_ShowInfo, msg);
    }

    public static void ReceiveHugeAwardBuy(GC_Buy_Favorable_Item_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.HugeAwardArrive_Buy, msg);
    }

    /// <summary>
    /// 收到回归的消息
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveComebackRole(GC_Comeback_Role_Msg msg)
    {
        comebackRoleMsg = msg;
        // Status 1 opens the comeback panel, status 0 closes it, and any other status only stores
        // the message.
        if (msg.status == 1)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/OperationComebackRolePanel");
        }
        else if (msg.status == 0)
        {
            UIPanelManagerLocal.instance.ClosePanel("City/OperationComebackRolePanel", false);
        }
    }

    /// <summary>
    /// 收到2倍副本和爬塔
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveDoubleWar(GC_Show_DoubleWarDetail_Msg msg)
    {
        // The flags are stored before the lookup, so they update even when no activity in the list
        // has this id.
        _doubleWar = msg.doubleWar;
        _doubleEliteWar = msg.doubleEliteWar;
        _doubleClimb = msg.doubleClimb;
        _doubleTrial = msg.doubleTrial;

        OperationActiviyData activityData = null;
        foreach (OperationActiviyData data in activityList)
        {
            if (data.activityListData.activityId == msg.activityId)
            {
                activityData = data;
                // Both detail objects are rebuilt from the message on each call and replace
                // earlier ones, carrying only the id, the times and the jump target.
                activityData.activityItemDetail = new GC_Show_ActivityDetail_Msg();
                activityData.activityItemDetail.activityId = msg.activityId;
                activityData.activityItemDetail.startTime = msg.startTime;
                activityData.activityItemDetail.endTime = msg.endTime;

                activityData.activityJumpDetail = new GC_Show_GodGamblingDetail_Msg();
                activityData.activityJumpDetail.activityId = msg.activityId;
                activityData.activityJumpDetail.startTime = msg.startTime;
                activityData.activityJumpDetail.endTime = msg.endTime;
                activityData.activityJumpDetail.jumpTo = msg.jumpTo;
                break;
            }
        }
        if (activityData != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail, activityData);
        }
    }

    /// <summary>
    /// Linear scan by TypeID. Returns null if the data center or its array is missing, or if no
    /// template matches.
    /// </summary>
    private static FunctionTemplateVO GetFunctionTemplateVOByFuncId(int funcId)
    {
        if (FunctionTemplateVODataCenter.instance == null ||
            FunctionTemplateVODataCenter.instance.array == null)
        {
            return null;
        }
        foreach (FunctionTemplateVO funcVO in FunctionTemplateVODataCenter.instance.array)
        {
            if (funcVO.TypeID == funcId)
                return funcVO;
        }
        return null;
    }
}
