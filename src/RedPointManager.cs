/*
 * Works out which notification red dots should show and publishes each state through one shared
 * EventDispatcher, keyed by the name of an EmRedPointType value. Server red-point messages go
 * through HandleRedPointMessage, which keeps a list of lit entries per type in redPointDic and
 * then dispatches every type the message touched. The exchange, club and ladder helpers build
 * their own messages and send them down that same path. The other methods read the data centers
 * and dispatch directly; some of them also schedule TimerSchedule callbacks, under the same key,
 * that dispatch the lit state later. Callers reach the one shared instance through GetInstance,
 * and RemoveAllData resets the per-session flags and the dispatcher at logout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RedPointManager
{
    /// <summary>
    /// Guards HeroHasNewPurple: the first call after construction or RemoveAllData only dispatches
    /// the off state and sets this flag, so heroes from that first list are never recorded as new.
    /// </summary>
    private bool isFirst;
    /// <summary>
    /// Lazily created shared instance returned by GetInstance; the methods that build messages
    /// route them back through it.
    /// </summary>
    private static RedPointManager _RedPointManager;

    /// <summary>
    /// Every red-dot event goes out on this dispatcher; listeners subscribe by key strings such as
    /// an EmRedPointType name, or that name with a slot or equip-position number appended.
    /// </summary>
    public EventDispatcher eventDispatcher = new EventDispatcher();
    /// <summary>
    /// Maps an EmRedPointType name to the entries for that type that are currently lit; an entry is
    /// one set of param1 to param5. A key is created only when its first lit entry arrives.
    /// </summary>
    private Dictionary<string, List<RedPointInfo>> redPointDic = new Dictionary<string, List<RedPointInfo>>();
    /// <summary>
    /// Heroes recorded as new purple heroes. HeroHasNewPurple adds to it without duplicates, and
    /// HeroHasNewPurpleClick removes heroes from it.
    /// </summary>
    private List<HeroData> purpleHeroData = new List<HeroData>();

    /// <summary>
    /// Static, so the delegate survives across uses of the instance; RemoveAllData sets it back to
    /// null.
    /// </summary>
    public static RedPointManager.PanelCloseDelegateFunc panelCloseDelegate;

    public RedPointManager()
    {
        
    }

	/// <summary>
	/// Creates the instance on first use and returns the same object on every later call.
	/// </summary>
	public static RedPointManager GetInstance()
	{
        if (_RedPointManager == null)
        {
            _RedPointManager = new RedPointManager();
        }
		return _RedPointManager;
	}

    /// <summary>
    /// 登出时清缓存，仅保留关键协议
    /// </summary>
    public void RemoveAllData(bool cleanFunc = true)
    {
        // Clearing both one-shot flags lets the first purple-hero pass and the exchange scan run
        // again after the next login.
        isFirst = false;
        IsOperationActiviyModeExchange = false;
        // The cleanFunc value is passed through to EventDispatcher.Clean unchanged.
        eventDispatcher.Clean(cleanFunc);
        RedPointManager.panelCloseDelegate = null;
    }

    #region 处理红点信息
    /// <summary>
    /// Merges each entry into redPointDic by type name and by equality of param1 to param5. A lit
    /// entry (isLight &gt; 0) is added only if no match exists, and an unlit one removes the match.
    /// An unlit entry whose type has no list yet creates nothing.
    /// </summary>
    public void HandleRedPointMessage(GC_Red_Point_Msg msg)
    {
		foreach(RedPointInfo info in msg.redPointsList)
		{
            // The key is the enum member name, so listeners must subscribe with the same ToString
            // text.
            string key = ((EmRedPointType)info.type).ToString();
            if (redPointDic.ContainsKey(key))
            {
                List<RedPointInfo> list = redPointDic[key];
                RedPointInfo removeInfo = null;
                foreach (RedPointInfo listInfo in list)
                {
                    // An entry counts as a match only when all five params are equal; the last
                    // match found in the list wins.
                    if (listInfo.param1 == info.param1 && listInfo.param2 == info.param2 &&
                        listInfo.param3 == info.param3 && listInfo.param4 == info.param4 &&
                        listInfo.param5 == info.param5)
                    {
                        if (info.isLight > 0)
                        {
                            removeInfo = listInfo;
                        }
                        else
                        {
                            removeInfo = listInfo;
                        }
                    }
                }
                // Adds happen only when nothing matched, so re-sending a lit entry never
                // duplicates it in the list.
                if (removeInfo == null)
                {
                    if (info.isLight > 0)
                        list.Add(info);
                }
                else
                {
                    // A matched entry stays in place while isLight > 0; only an unlit update
                    // removes it.
                    if (info.isLight <= 0)
                        list.Remove(removeInfo);
                }             
            }
            else
            {
                List<RedPointInfo> list = new List<RedPointInfo>();
                if (info.isLight > 0)
                {
                    list.Add(info);
                    // The list goes into the dictionary only when lit; otherwise the new empty
                    // list is dropped and the key stays absent.
                    redPointDic.Add(key, list);
                }
            }       
		}

        // Starts empty and is handed to the team-fight data center below. For a one-entry message
        // it always stays empty, because the loop never runs.
        List<RedPointInfo> teamList = new List<RedPointInfo>();
        // Dispatches once for each run of neighbouring entries of the same type, at the point
        // where the type changes. For types [A, A, B, C], A goes out at i = 1 and B at i = 2, and
        // C goes out after the loop.
        for (int i = 0; i < msg.redPointsList.Count - 1; i++)
        {
            if (msg.redPointsList[i].type != msg.redPointsList[i + 1].type)
            {
                string key = ((EmRedPointType)msg.redPointsList[i].type).ToString();
                if (redPointDic.ContainsKey(key) && redPointDic[key] != null)
                {
                    // The listener receives the whole current list for the type, not just the
                    // entries in this message.
                    eventDispatcher.DispatchEvent(key, redPointDic[key]);
                }
            }

            // Only entries from index 1 onward are tested. If one of them is a UnionChipList
            // entry, the whole message list is forwarded, not just that entry.
            if (msg.redPointsList[i + 1].type == (int)EmRedPointType.UnionChipList)
            {
                teamList = msg.redPointsList;
            }
        }

        // The last run of types has no following entry to differ from, so it is dispatched here.
        string key1 = ((EmRedPointType)msg.redPointsList[msg.redPointsList.Count - 1].type).ToString();
        if (redPointDic.ContainsKey(key1) && redPointDic[key1] != null)
        {
            eventDispatcher.DispatchEvent(key1, redPointDic[key1]);
        }

        // The team list is forwarded only while the cross-team function is open for the role and
        // not switched off by FunctionOpenMgr.
        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionID.EmFuncTeamCross) && !FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.EmFuncTeamCross))
        {
            TeamFightingDataCenter.ReceiveTeamRedPointInfo(teamList);
        }
        
    }
    #endregion
    #region 英雄碎片合成
    /// <summary>
    /// Publishes the heroes whose debris can be composed. An empty result dispatches the key with
    /// no arguments, the same form the other methods use where the lit call carries 1.
    /// </summary>
    public void HeroCanComposite()
    {
        List<HeroDebrisData> proList = HeroDataCenter.GetCanComposeDebrisData();
        if (proList.Count == 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroCanComposite.ToString());
            return;
        }
        eventDispatcher.DispatchEvent(EmRedPointType.HeroCanComposite.ToString(), 
            new object[] { 1, proList });
    }

    #endregion
    #region 任务是否可以完成
    public void TaskCanFinish()
    {
        
    }
    #endregion
    #region 碎片合成
    /// <summary>
    /// Lights FragmentCanComposite when any bag fragment count has reached its template stack
    /// value. Separately, it lights GiftCanOpen when the bag holds any EmChest item.
    /// </summary>
    public void FragmentCanComposite()
    {
        List<FragmentDataInfo> fragmentList = BagDataCenter.GetFragmentInBag();
        List<ItemDataInfo> itemsList = BagDataCenter.GetItemsInBag();
        List<FragmentDataInfo> proList = new List<FragmentDataInfo>();
        List<ItemDataInfo> proList1 = new List<ItemDataInfo>();

        foreach (FragmentDataInfo fragmentData in fragmentList)
        {
            // Example: a fragment with count 30 and stack 30 qualifies; a count of 29 does not.
            if (fragmentData.fragmentBagInfo.count >= fragmentData.fragmentTemplateVO.stack)
                proList.Add(fragmentData);
        }
        foreach (ItemDataInfo info in itemsList)
        {
            
            if (info.itemTemplateVO.type == (int)EmItemType.EmChest)
            {
                proList1.Add(info);
            }
        }
        if (proList.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.FragmentCanComposite.ToString(), 1, proList1);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.FragmentCanComposite.ToString());
        }

        if (proList1.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.GiftCanOpen.ToString(), 1, proList1);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.GiftCanOpen.ToString());
        }
    }
    #endregion
    #region 龙晶是否可解锁
    public void FlagBeastCanUnlock()
    {
    }
    #endregion
    #region 成长基金可领取
    public void GrowthFundCanAward()
    {
    }
    #endregion
    #region 大月卡可领取奖励
    public void MonthCardCanAward()
    {
    }
    #endregion
    #region 每日签到
    public void SignInCanSign()
    {
        // 1 means today's sign-in has not been done yet, and 0 means it has.
        int state = SignInLogic.IsTodaySignIned() ? 0 : 1;
        eventDispatcher.DispatchEvent(EmRedPointType.SignInCanSign.ToString(),state);
    }
    #endregion
    #region 奇遇是否可开启
    public void MysteryShopFreeOpen(int freeNum, long freeTime)
    {

    }
    #endregion
    #region 招募免费次数
    /// <summary>
    /// 没有倒计时的免费次数直接派发，有的并排在倒计时结束后
    /// </summary>
    public void RecruitCanFree()
    {
        // RecruitDataCenter.FreeTime at or below 0 means a free recruit is available now; a
        // positive value is used as the timer delay.
        bool canFree = false;
        long freeTime = RecruitDataCenter.FreeTime;
        
        // Captures the instance so the timer can light the key later without recomputing any
        // state.
        TimerSchedule.TimerDelegate timerCallback = delegate()
        {
           eventDispatcher.DispatchEvent(EmRedPointType.RecruitCanFree.ToString(), 1);
        };
        // Any earlier timer under this key is dropped first, so repeated calls leave at most one
        // pending relight.
        TimerSchedule.GetInstance().RemoveSchedule(EmRedPointType.RecruitCanFree.ToString());

        if (freeTime <= 0)
        {
            canFree = true;
        }
        if (canFree == false)
        {
            // The key goes out unlit now, and the timer lights it once freeTime has passed.
            eventDispatcher.DispatchEvent(EmRedPointType.RecruitCanFree.ToString());
            TimerSchedule.GetInstance().AddSchedule(EmRedPointType.RecruitCanFree.ToString(), timerCallback, freeTime);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.RecruitCanFree.ToString(), 1);
        }
    }


    #endregion
    #region 宝具是否可合成
    public void OrnementCanComposite()
    {
        // 商品
        List<OrnamentsTemplateVO> items = OrnamentDataCenter.GetShiPingPickItems();
        // 可合成的宝具列表
        List<OrnamentsTemplateVO> vos = new List<OrnamentsTemplateVO>();
        // Every pick item whose chips are enough according to OrnamentDataCenter goes into the
        // list sent with the lit event.
        foreach (OrnamentsTemplateVO vo in items)
        {
            if (OrnamentDataCenter.IsOrnmentChipsEnough(vo))
            {
                vos.Add(vo);
            }
        }
        if (vos.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.OrnementCanComposite.ToString(), 1, vos);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.OrnementCanComposite.ToString());
        }
    }
    #endregion
    #region 装备是否可以合成
    /// <summary>
    /// Lights the key as soon as one bag equip has an evolveID above 0 and a count of at least 3,
    /// then stops scanning. The unlit dispatch at the end runs only when no equip qualified.
    /// </summary>
    public void EquipmentCanComposite()
    {
        List<EquipDataInfo> equipList = BagDataCenter.GetEquipsNotInHero();
        foreach (EquipDataInfo equipData in equipList)
        {
            // Entries without a template are skipped instead of failing on the evolveID read.
            if (equipData.equipTemplateVO == null)
                continue;
            if (equipData.equipTemplateVO.evolveID > 0)
            {
                if (equipData.equipBagInfo.count >= 3)
                {
                    eventDispatcher.DispatchEvent(EmRedPointType.EquipmentCanComposite.ToString(), 1);
                    return;
                }
            }   
        }
            
        eventDispatcher.DispatchEvent(EmRedPointType.EquipmentCanComposite.ToString());
    }
    #endregion
    #region 英雄是否有可穿戴装备
    /// <summary>
    /// Collects, for each of the six equip positions, the heroes with a stronger item available in
    /// the bag. It then dispatches one event per position, keyed by the HeroHasStrongEquip name
    /// followed by the numeric position value.
    /// </summary>
    public void HeroHasStrongEquip()
    {
        List<HeroData> proList = new List<HeroData>();
        List<HeroData> weaponList = new List<HeroData>();
        List<HeroData> helmetList = new List<HeroData>();
        List<HeroData> clothList = new List<HeroData>();
        List<HeroData> shoesList = new List<HeroData>();
        List<HeroData> fabaoList = new List<HeroData>();
        List<HeroData> hufuList = new List<HeroData>();

        // Heroes are read by index up to GetHeroListCount; null slots are skipped.
        for (int i = 0; i < HeroDataCenter.GetHeroListCount(); i++)
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByIndex(i);
            if (heroData == null)
                continue;
            int weaponCount = 0;
            int helmetCount = 0;
            int clothCount = 0;
            int shoesCount = 0;
            int fabaoCount = 0;
            int hufuCount = 0;

            weaponCount = GetStrongEquipsInHeroPosition(weaponList, EmEquipPosition.WUQI, heroData);
            helmetCount = GetStrongEquipsInHeroPosition(helmetList, EmEquipPosition.TOUKUI, heroData);
            clothCount = GetStrongEquipsInHeroPosition(clothList, EmEquipPosition.KAIJIA, heroData);
            shoesCount = GetStrongEquipsInHeroPosition(shoesList, EmEquipPosition.XIEZI, heroData);
            fabaoCount = GetStrongShiPinsInHeroPosition(fabaoList, EmEquipPosition.FABAO, heroData);
            hufuCount = GetStrongShiPinsInHeroPosition(hufuList, EmEquipPosition.HUFU, heroData);

            if (weaponCount > 0 || helmetCount > 0 || clothCount > 0 || shoesCount > 0 || fabaoCount > 0 || hufuCount > 0)
            {
                proList.Add(heroData);
            }
        }

        HeroHasStrongEquip_DispatchEvent(weaponList, EmEquipPosition.WUQI);
        HeroHasStrongEquip_DispatchEvent(helmetList, EmEquipPosition.TOUKUI);
        HeroHasStrongEquip_DispatchEvent(clothList, EmEquipPosition.KAIJIA);
        HeroHasStrongEquip_DispatchEvent(shoesList, EmEquipPosition.XIEZI);
        HeroHasStrongEquip_DispatchEvent(fabaoList, EmEquipPosition.FABAO);
        HeroHasStrongEquip_DispatchEvent(hufuList, EmEquipPosition.HUFU);
    }

    /// <summary>
    /// Appends the hero to outHeroList when the bag has at least one stronger equip for that
    /// position. It returns the number found, so the caller can tell whether the hero qualified at
    /// any position.
    /// </summary>
    private static int GetStrongEquipsInHeroPosition(List<HeroData> outHeroList, EmEquipPosition pos, HeroData hero)
    {
        List<EquipDataInfo> equipList = BagDataCenter.GetStrongEquipsInHeroPosition(pos, hero.heroServerData.key);
        if (equipList.Count > 0)
        {
            outHeroList.Add(hero);
        }

        return equipList.Count;
    }

    /// <summary>
    /// Same contract as GetStrongEquipsInHeroPosition, but it reads ornaments from
    /// OrnamentDataCenter; used for the FABAO and HUFU positions.
    /// </summary>
    private static int GetStrongShiPinsInHeroPosition(List<HeroData> outHeroList, EmEquipPosition pos, HeroData hero)
    {
        List<OrnamentDataInfo> ornamentList = OrnamentDataCenter.GetStrongShiPinsInBagByType(pos, hero.heroServerData.key);
        if (ornamentList.Count > 0)
        {
            outHeroList.Add(hero);
        }

        return ornamentList.Count;
    }

    /// <summary>
    /// The lit payload is 1, the heroes, and the position number, so one listener can handle every
    /// position key. An empty list sends the key with no arguments.
    /// </summary>
    private void HeroHasStrongEquip_DispatchEvent(List<HeroData> equipHeroList, EmEquipPosition pos)
    {
        if (equipHeroList.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + (int)pos,
                new object[] { 1, equipHeroList, (int)pos });
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + (int)pos);
        }
    }
    #endregion
    #region 战场可领取星星或宝箱
    public static void BattleFieldCanGetStar()
    {
        
    }
    #endregion
    #region 试炼可挑战
    public void BattleFiledEliteCanFight()
    {
        
    }
    #endregion
    #region 拥有新紫色英雄
    /// <summary>
    /// Records each hero in the list that is not already recorded and whose template star is at
    /// least the purple value. It then dispatches 1 with the whole recorded list, or 0 when the
    /// list is empty.
    /// </summary>
    public void HeroHasNewPurple(List<HeroData> heroDataList)
    {
        if (!isFirst)
        {
            isFirst = true;
            RedPointManager
                .GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeroHasNewPurple.ToString(), new object[] { 0 });
            return;
        }
        foreach (HeroData data in heroDataList)
        {
            // Contains uses the list's equality check on HeroData, so a second call with the same
            // objects adds nothing.
            if (!purpleHeroData.Contains(data) && data.heroTmpl.star >= (int)EmHeroStarType.EmHeroStarPurple)
            {
                purpleHeroData.Add(data);
            }
        }

        if (purpleHeroData.Count > 0)
        {
            RedPointManager
                .GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeroHasNewPurple.ToString(), new object[] { 1, purpleHeroData });    
        }
        else
        {
            RedPointManager
                .GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeroHasNewPurple.ToString(), new object[] { 0 });  
        }
    }

    /// <summary>
    /// Removes one hero from the recorded list, then dispatches again so the dot turns off once the
    /// list is empty.
    /// </summary>
    public void HeroHasNewPurpleClick(HeroData herodata)
    {
        if (purpleHeroData.Contains(herodata))
        {
            purpleHeroData.Remove(herodata);
        }
        if (purpleHeroData.Count > 0)
        {
            RedPointManager
                .GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeroHasNewPurple.ToString(), new object[] { 1, purpleHeroData });
        }
        else
        {
            RedPointManager
                .GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeroHasNewPurple.ToString(), new object[] { 0 });
        }
    }
    #endregion
    #region 特价商店
    /// <summary>
    /// Dispatches the key unlit and replaces any pending timer. With a positive refresh time, the
    /// timer later sends the special-price-shop request CG_Show_SpecialPriceShop(1, true) instead
    /// of relighting the dot itself.
    /// </summary>
    public void PriceShopUpdate(long reFreshTime)
    {
        eventDispatcher.DispatchEvent(EmRedPointType.PriceShopUpdate.ToString());


        TimerSchedule.GetInstance().RemoveSchedule(EmRedPointType.PriceShopUpdate.ToString());

        if (reFreshTime > 0)
        {
            TimerSchedule.TimerDelegate timerCallback = delegate()
            {
                SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1, true);
            };
            TimerSchedule.GetInstance().AddSchedule(EmRedPointType.PriceShopUpdate.ToString(), timerCallback, reFreshTime);
        }
    }
    #endregion
    #region 免费购买道具次数
    public void TreasureHaveFree()
    {
        // Reads the lottery state held by TreasureDataCenter; the key is dispatched unlit and its
        // timer removed before the scan.
        GC_Show_Lottery_Msg proData = TreasureDataCenter.GetTreasureServerData();
        eventDispatcher.DispatchEvent(EmRedPointType.TreasureHaveFree.ToString());
        TimerSchedule.GetInstance().RemoveSchedule(EmRedPointType.TreasureHaveFree.ToString());

        bool isHasFree = false;
        // Starting value for the shortest cooldown. Each entry that still counts lowers it to its
        // own freeCdTime when smaller. If no entry lowers it, the timer below is still scheduled
        // with this value.
        long curFreeTime = (long)(1e8);

        foreach (LotteryInfo info in proData.lotteryList)
        {
            LotteryTemplateVO vo = LotteryTemplateVODataCenter.GetTemplateVO(info.id);

            if (vo == null)
                continue;
            // EmInTimeCD entries are free only when the cooldown is 0 and times are left. Entries
            // with no times left never affect the timer.
            if (vo.freeType == (int)EmLotteryFreeType.EmInTimeCD)
            {
                if (info.freeCdTime == 0 && info.leftTimes > 0)
                {
                    isHasFree = true;
                }
                else
                {
                    if (info.leftTimes <= 0)
                        continue;
                    // Example: cooldowns of 300 and 120 on two entries that still count leave
                    // curFreeTime at 120.
                    if (curFreeTime > info.freeCdTime)
                    {
                        curFreeTime = info.freeCdTime;
                    }
                }
            }
            else if (vo.freeType == (int)EmLotteryFreeType.EmRechargeCD)
            {
                if (info.freeCdTime == 0)
                {
                    isHasFree = true;
                }
                else
                {
                    if (curFreeTime > info.freeCdTime)
                    {
                        curFreeTime = info.freeCdTime;
                    }
                }
            }
        }

        // If any entry was free, the key is lit now and no timer is set; otherwise the timer
        // lights it after curFreeTime.
        if (isHasFree)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.TreasureHaveFree.ToString(), new object[] { 1 });
        }
        else
        {
            TimerSchedule.TimerDelegate timerCallback = delegate()
            {
                eventDispatcher.DispatchEvent(EmRedPointType.TreasureHaveFree.ToString(), 1);
            };
            TimerSchedule.GetInstance().AddSchedule(EmRedPointType.TreasureHaveFree.ToString(), timerCallback, curFreeTime);
        }
    }

    #endregion
    #region 1元购
    /// <summary>
    /// Dispatches the key unlit first, then lights it only when first-recharge info exists and
    /// chargeFirst equals 1.
    /// </summary>
    public void FirstRechargeCanGet()
    {
        GC_Charge_First_Msg proData = ChargeDataCenter.GetFirstRechargeInfo();
        eventDispatcher.DispatchEvent(EmRedPointType.FirstRechargeCanGet.ToString());
        if (proData != null)
        {
            if (proData.chargeFirst == 1)
            {
                eventDispatcher.DispatchEvent(EmRedPointType.FirstRechargeCanGet.ToString(), new object[] { 1 });
            }
        }
    }
    #endregion
    #region 奖励商店
    /// <summary>
    /// Shows a tip, with no red-dot event, when some reward-shop item's ranking falls in the window
    /// from the new rank up to, but not including, rank plus upRank. Example: rank 50 and upRank 20
    /// cover rankings 50 to 69.
    /// </summary>
    public void RewardShopCanBuy(GC_Arena_History_Msg msg)
    {
        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionID.EmFuncArena) == false)
            return;
        if (msg == null)
            return;

        int curRank = msg.rank;
        int endRank = msg.rank + msg.upRank;

        foreach (ShopData data in ShopDataCenter.rewardShopList)
        {       
            // An item qualifies if it has stock left, or if its shop model is EmGroceryNotLimit
            // whatever the stock.
            if ((data.tmpl.ranking < endRank) && (data.tmpl.ranking >= curRank) &&
                (data.num > 0 || data.tmpl.shopModel == (int)EmShopModel.EmGroceryNotLimit))
            {
                // Returns after the first match, so the tip pops at most once per message.
                UIPopTipsManager.PopText(StormLocalization.Get(@"RewardShopCanBuy_tip"), true, "ffffff");
                return;
            }
        }
    }
    #endregion
    #region PVP是否有可以上阵的强力英雄
    /// <summary>
    /// Takes the first N heroes after sorting with SortHeroByPower, where N is the smaller of the
    /// hero count and the level's pvpPlayer value. It lights the key if any of them is not on the
    /// PvP formation. Example: 8 heroes and pvpPlayer 5 check the first 5.
    /// </summary>
    public void PvpHaveStrongHero()
    {
        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionID.EmFuncArena) == false)
            return;

        List<HeroData> heroList = HeroDataCenter.GetHeroData();
        PlayerExpTemplateVO plyConmVO = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
        if (plyConmVO == null)
        {
            return;
        }

        //总有就算阵法里面占位的英雄
        int haveTotalHeroNum = heroList.Count < plyConmVO.pvpPlayer ? heroList.Count : plyConmVO.pvpPlayer;
        // Sorts a copy, so the list returned by HeroDataCenter keeps its order.
        List<HeroData> proList = new List<HeroData>(heroList);
        List<HeroData> strongList = new List<HeroData>();
        List<HeroData> totalList = new List<HeroData>();

        proList.Sort(HeroDataCenter.SortHeroByPower);

        //战斗力排序英雄前面的
        for (int i = 0; i < haveTotalHeroNum; i++)
        {
            //当前上阵英雄
            if (IsOnPvPFormation(proList[i]))
            {
            }
            else
            {
                strongList.Add(proList[i]);
            }
            totalList.Add(proList[i]);
        }

        if (strongList.Count > 0)
        {
            // totalList, the first N heroes, is sent with both the lit and the unlit state.
            eventDispatcher.DispatchEvent(EmRedPointType.PvpHaveStrongHero.ToString(), new object[] { 1, totalList});
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.PvpHaveStrongHero.ToString(), new object[] { 0, totalList });
        }
    }


    private bool IsOnPvPFormation(HeroData heroData)
    {
        return ArenaDataCenter.IsOnPvPFormation(heroData);
    }

    /// <summary>
    /// True when the hero's server key appears in RoleDataCenter.pveRoleHeroList; it checks each
    /// entry in turn.
    /// </summary>
    private bool IsOnPveFormation(HeroData heroData)
    {
        foreach (RoleHeroBean heroBean in RoleDataCenter.pveRoleHeroList)
        {
            if (heroData.heroServerData.key == heroBean.heroKey)
            {
                return true;
            }
        }

        return false;
    }
    #endregion
    #region 可以在云游商人强化英雄有美化
    /// <summary>
    /// Only countDownType 0 is handled; other types return before anything is dispatched.
    /// </summary>
    public void CanStrengthRaise(GC_Get_Count_Down_Msg msg)
    {
        if (msg.countDownType != 0)
            return;
        eventDispatcher.DispatchEvent(EmRedPointType.CanStrengthRaise.ToString());



        // Any earlier timer is removed before a new countdown is scheduled, so only the latest
        // message decides when the dot lights.
        TimerSchedule.GetInstance().RemoveSchedule(EmRedPointType.CanStrengthRaise.ToString());

        TimerSchedule.TimerDelegate timerCallback = delegate()
        {
            eventDispatcher.DispatchEvent(EmRedPointType.CanStrengthRaise.ToString(), 1);
        };
        if (msg.countDown > 0)
        {
            TimerSchedule.GetInstance().AddSchedule(EmRedPointType.CanStrengthRaise.ToString(), timerCallback, msg.countDown);
        }
        else
        {
            //msg.countDown == 0 特殊情况
            eventDispatcher.DispatchEvent(EmRedPointType.CanStrengthRaise.ToString(), 1);
        }

    }
    #endregion
    #region 新功能开启
    public void NewFunctionOpen(bool isHave)
    {  
        //功能开启红点是否显示取决于服务器消息
        if (isHave)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.NewFunctionOpen.ToString(), 1);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.NewFunctionOpen.ToString());
        }
    }
    #endregion
    #region 日常
    /// <summary>
    /// Lit when any daily task has a status other than unfinish, or when boxList has fewer entries
    /// than the daily chest template array.
    /// </summary>
    public void DailyTaskCanDo()
    {
        bool isHave = false;
        List<DailyTaskData> dailyList = DailyTaskDatacenter.GetDailyTaskList();  
        foreach(DailyTaskData proData in dailyList)
        {
            if(proData.GetTaskStatus() != DailyTaskData.DailyTaskStatus.unfinish)
            {
                isHave = true;
                break;
            }              
        }
        List<int> boxList = DailyTaskDatacenter.boxList;
        // When the chest template instance is null, only the task statuses decide the state.
        if (dailychestTemplateVODataCenter.instance != null)
        {
            if (boxList.Count < dailychestTemplateVODataCenter.instance.array.Length)
            {
                isHave = true;
            }
        }
            
        if (isHave)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.DailyTaskCanDo.ToString(), 1);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.DailyTaskCanDo.ToString());
        }
    }
    #endregion
    #region 战场特训
    /// <summary>
    /// The remaining attempts are the constant eliteBattle allowance plus times bought minus times
    /// used. With attempts left, the dot lights only if the elite waves still have replays in
    /// total.
    /// </summary>
    public void BattleWaveSpacialCanFight()
    {
        bool isFunOpen = RoleDataCenter.IsFunctionOpened((int)EmFunctionID.EmFuncBattleSpecial);
        if (!isFunOpen)
        {
            // Execution continues after this dispatch, so the checks below can send another state
            // for the same key.
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveSpacialCanFight.ToString(), 0);
        }

        int proTimes = StaticDataCenter.GetConstVO().eliteBattle + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes
            - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
        if (proTimes <= 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveSpacialCanFight.ToString(), 0);
            return;
        }
        //挑战次数还有，判断是否可重复挑战
        int canChallegeNum = 0;
        List<WaveInfo> waveInfoList = BattleFieldDataCenter.eliteBattleFieldList;
        foreach (WaveInfo waveInfo in waveInfoList)
        {
            BattleNormalSetVO normalVo = BattleNormalSetVODataCenter.GetTemplateVO(waveInfo.waveId, true);
            if (normalVo == null)
                continue;
            // Each wave adds rePlayTimes minus times played, floored at 0. Example: waves at 3-1
            // and 2-5 give 2 + 0 = 2.
            int remainingTimes = normalVo.rePlayTimes - waveInfo.num;
            if (remainingTimes < 0)
            {
                remainingTimes = 0;
            }
            canChallegeNum += remainingTimes;
        }
        if (canChallegeNum <= 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveSpacialCanFight.ToString(), 0);
            return;
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveSpacialCanFight.ToString(), 1);
        }

    }
    #endregion
    #region 战场噩梦
    /// <summary>
    /// Same calculation as BattleWaveSpacialCanFight, but with the hardBattle allowance, the
    /// hard-wave bought and used counts, and the nightmare wave list.
    /// </summary>
    public void BattleWaveNightmareCanFight()
    {
        bool isFunOpen = RoleDataCenter.IsFunctionOpened((int)EmFunctionID.EmFuncBattleNightmare);
        if (!isFunOpen)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveNightmareCanFight.ToString(), 0);
        }

        int proTimes = StaticDataCenter.GetConstVO().hardBattle + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes
            - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
        if (proTimes <= 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveNightmareCanFight.ToString(), 0);
            return;
        }
        //挑战次数还有，判断是否可重复挑战
        int canChallegeNum = 0;
        List<WaveInfo> waveInfoList = BattleFieldDataCenter.nightmareBattleFieldList;
        foreach (WaveInfo waveInfo in waveInfoList)
        {
            BattleNormalSetVO normalVo = BattleNormalSetVODataCenter.GetTemplateVO(waveInfo.waveId, true);
            if (normalVo == null)
                continue;
            int remainingTimes = normalVo.rePlayTimes - waveInfo.num;

            if (remainingTimes < 0)
            {
                remainingTimes = 0;
            }
            canChallegeNum += remainingTimes;
        }
        if (canChallegeNum <= 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveNightmareCanFight.ToString(), 0);
            return;
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveNightmareCanFight.ToString(), 1);
        }


    }
    #endregion
    #region 活动兑换
    /// <summary>
    /// One-shot flag for the scan below; RemoveAllData sets it back to false.
    /// </summary>
    private bool IsOperationActiviyModeExchange = false;
    /// <summary>
    /// On its first call after a reset, lights an exchange red point for every activity of the
    /// Exchange model that the panel shows; later calls return at once.
    /// </summary>
    public void OperationActiviyModeExchange()
    {
        // 只执行一次
        if (IsOperationActiviyModeExchange)
        {
            return;
        }
        IsOperationActiviyModeExchange = true;

        List<OperationActiviyData> ActivityList = OperationActivityDataCenter.GetOperationActivityListShowInPanel();
        foreach(OperationActiviyData proData in ActivityList)
        {
            if (proData.activityListData.modelType == (int)EmOperationModelType.Exchange)
            {
                OperationActiviyModeExchange(proData.activityListData.activityId, 1);
            }
        }
    }
    /// <summary>
    /// Wraps one OperationActiviyModeExchange entry, keyed by param1 = activityId, in a message and
    /// sends it through HandleRedPointMessage. That way it is stored and dispatched like a server
    /// entry, and an isLight of 0 removes it again.
    /// </summary>
    public void OperationActiviyModeExchange(int activityId, int isLight)
    {
        GC_Red_Point_Msg proData = new GC_Red_Point_Msg();
        proData.redPointsList = new List<RedPointInfo>();
        RedPointInfo info = new RedPointInfo();
        info.isLight = isLight;
        info.type = (int)EmRedPointType.OperationActiviyModeExchange;
        info.param1 = activityId;
        proData.redPointsList.Add(info);
        RedPointManager.GetInstance().HandleRedPointMessage(proData);
    }

    #endregion
    #region 更新公会捐献红点
    /// <summary>
    /// Builds a ClubDonation entry with param1 fixed at 2, so only a stored entry with that same
    /// param set is matched and removed.
    /// </summary>
    public void ClubContributClicked(int isLight)
    {
        GC_Red_Point_Msg proData = new GC_Red_Point_Msg();
        proData.redPointsList = new List<RedPointInfo>();
        RedPointInfo info = new RedPointInfo();
        info.isLight = isLight;
        info.type = (int)EmRedPointType.ClubDonation;
        info.param1 = 2;
        proData.redPointsList.Add(info);
        RedPointManager.GetInstance().HandleRedPointMessage(proData);
    }


    #endregion
    #region 天梯切磋
    /// <summary>
    /// Builds a LadderMatchReward entry with all params left at their defaults and sends it through
    /// the same merge path.
    /// </summary>
    public void LadderMatchGetReward(int isLight)
    {
        GC_Red_Point_Msg proData = new GC_Red_Point_Msg();
        proData.redPointsList = new List<RedPointInfo>();
        RedPointInfo info = new RedPointInfo();
        info.isLight = isLight;
        info.type = (int)EmRedPointType.LadderMatchReward;
        proData.redPointsList.Add(info);
        RedPointManager.GetInstance().HandleRedPointMessage(proData);
    }
    #endregion
    #region 神兽战魂是否可以合成
    public void GodBeastSoulCanCompound()
    {
        if (GodBeastDataCenter.IsAnyEquipedSoulTypeCouldCompound())
        {
            eventDispatcher.DispatchEvent(EmRedPointType.GodBeastSoulCanCompound.ToString(), 1);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.GodBeastSoulCanCompound.ToString(), 0);
        }
    }
    #endregion
    #region 背包是否有等级高于已装备的背包战魂
    public void GodBeastHigherSoulToEquip()
    {
        List<int> soulList = GodBeastDataCenter.IsThereHigherLvSoulToEquip();

        // The number of higher-level souls is sent as the state value, so any count above 0 acts
        // as lit, and the soul list travels with it.
        eventDispatcher.DispatchEvent(EmRedPointType.GodBeastHigherSoulToEquip.ToString(), soulList.Count, soulList);
    }
    #endregion
    #region 阵法英雄是否可以强化

    /// <summary>
    /// Fills a per-slot array, indexed by formation slot from 1 to maxFormationSize, with 1 where
    /// the slot's hero can be strengthened. It dispatches each slot under the key name plus the
    /// slot number, then the key alone with 1 if any slot is lit, together with the array.
    /// </summary>
    public void FormationHeroCouldStrength()
    {
        List<ArenaEmbattleInfo> myFormation = ArenaDataCenter.GetMyFormation();
        // These early returns dispatch nothing, so listeners keep whatever state they last
        // received.
        if (myFormation.Count == 0)
            return;

        List<HeroData> heroList = HeroDataCenter.GetHeroData(0); //没阵法的时候可能是新手引导选了英雄,那时服务器已经有英雄了
        if (heroList.Count == 0)
            return;

        List<ItemDataInfo> itemList = BagDataCenter.GetItemsInBag();
        if (itemList.Count == 0)
            return;

        // Sized one above maxFormationSize so that slot indexes can be used directly; index 0 is
        // never dispatched.
        int[] arr = new int[StaticDataCenter.maxFormationSize + 1];
        for (int i = 0; i < myFormation.Count; i++)
        {
            ArenaEmbattleInfo info = myFormation[i];
            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(info.heroKey);
            if (hero == null)
                continue;

            //红点条件是：“有钱”和“最低等级小于职业等级”
            arr[info.index] = HeroDataCenter.CouldStrength(hero) ? 1 : 0;
        }

        string eventKe = EmRedPointType.FormationHeroCouldStrength.ToString();
        int firstEventPara = 0;
        for (int i = 1; i < arr.Length; i++)
        {
            eventDispatcher.DispatchEvent(eventKe + i.ToString(), arr[i]);
            if (firstEventPara == 0 && arr[i] > 0)
            {
                firstEventPara = 1;
            }
        }
        // Example: slots [-, 0, 1, 0] send key1 = 0, key2 = 1 and key3 = 0, then the bare key with
        // 1 and the array.
        eventDispatcher.DispatchEvent(eventKe, firstEventPara, arr);
    }
    #endregion
    #region 阵法英雄是否能升级
    /// <summary>
    /// Same per-slot pattern as FormationHeroCouldStrength, but a slot is lit when
    /// HeroDataCenter.CouldUpStar is true for its hero.
    /// </summary>
    public void FormationHeroCouldUpGrade()
    {
        List<ArenaEmbattleInfo> myFormation = ArenaDataCenter.GetMyFormation();
        if (myFormation.Count == 0)
            return;
        List<HeroData> heroList = HeroDataCenter.GetHeroData();
        if (heroList.Count == 0)
            return;
        List<ItemDataInfo> itemList = BagDataCenter.GetItemsInBag();
        if (itemList.Count == 0)
            return;

        int[] arr = new int[StaticDataCenter.maxFormationSize + 1];
        for (int i = 0; i < myFormation.Count; i++)
        {
            ArenaEmbattleInfo info = myFormation[i];
            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(info.heroKey);
            if (hero == null)
                continue;
            arr[info.index] = HeroDataCenter.CouldUpStar(hero) ? 1 : 0;
        }

        string eventKe = EmRedPointType.FormationHeroCouldUpgrade.ToString();
        int firstEventPara = 0;
        for (int i = 1; i < arr.Length; i++)
        {
            eventDispatcher.DispatchEvent(eventKe + i.ToString(), arr[i]);
            if (firstEventPara == 0 && arr[i] > 0)
            {
                firstEventPara = 1;
            }
        }
        eventDispatcher.DispatchEvent(eventKe, firstEventPara, arr);
    }
    #endregion
    #region 阵法英雄是否能进阶
    /// <summary>
    /// Same per-slot pattern, but a slot is lit when HeroDataCenter.CouldAdvance is true for its
    /// hero.
    /// </summary>
    public void FormationHeroCouldAdvance()
    {
        List<ArenaEmbattleInfo> myFormation = ArenaDataCenter.GetMyFormation();
        if (myFormation.Count == 0)
            return;
        List<HeroData> heroList = HeroDataCenter.GetHeroData();
        if (heroList.Count == 0)
            return;
        List<ItemDataInfo> itemList = BagDataCenter.GetItemsInBag();
        if (itemList.Count == 0)
            return;

        int[] arr = new int[StaticDataCenter.maxFormationSize + 1];
        for (int i = 0; i < myFormation.Count; i++)
        {
            ArenaEmbattleInfo info = myFormation[i];
            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(info.heroKey);
            if (hero == null)
                continue;

            arr[info.index] = HeroDataCenter.CouldAdvance(hero) ? 1 : 0;
        }

        string eventKe = EmRedPointType.FormationHeroCouldAdvance.ToString();
        int firstEventPara = 0;
        for (int i = 1; i < arr.Length; i++)
        {
            eventDispatcher.DispatchEvent(eventKe + i.ToString(), arr[i]);
            if (firstEventPara == 0 && arr[i] > 0)
            {
                firstEventPara = 1;
            }
        }
        eventDispatcher.DispatchEvent(eventKe, firstEventPara, arr);
    }
    #endregion
    #region 阵法的空位是否可上阵英雄
    /// <summary>
    /// Marks each slot as 2 when occupied, 3 when beyond the level's open count, and 1 for empty
    /// open slots, up to the number of heroes not yet placed. Only slots marked 1 are dispatched as
    /// lit.
    /// </summary>
    public void FormationCouldSendHero()
    {
        List<HeroData> heroList = HeroDataCenter.GetHeroData();
        if (heroList.Count == 0)
        {
            return;
        }

        List<ArenaEmbattleInfo> embattleList = ArenaDataCenter.GetMyFormation();
        int[] arr = new int[StaticDataCenter.maxFormationSize + 1];
        for (int i = 0; i < embattleList.Count; i++)
        {
            ArenaEmbattleInfo info = embattleList[i];
            arr[info.index] = 2; //1为可上阵,2已上阵,3未开放
        }
        //遍历整个编队，是否有空位开启
        PlayerExpTemplateVO plyConmVO = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
        // Slots numbered above this count are closed at the current level.
        int haveNum = plyConmVO.pvpPlayer; //当前开放数
        int emptyNum = 0;
        for (int i = 1; i <= StaticDataCenter.maxFormationSize; i++)
        {
            if (i <= haveNum)
            {
            }
            else
            {
                arr[i] = 3;
            }

            if (arr[i] != 0)
                continue;

            // Example: max 6, 4 open, slots 1 and 3 filled, 3 heroes. There is one spare hero, so
            // slot 2 becomes 1 and slot 4 hits the break. Slots 4 to 6 stay 0 in the array sent to
            // listeners.
            if (emptyNum < (heroList.Count - embattleList.Count))
            {
                emptyNum++;
                arr[i] = 1;
            }
            else
            {
                break;
            }
        }

        //通知格子逐个检查，1格子显示星星
        string eventKe = EmRedPointType.FormationCouldSendHero.ToString();
        int firstEventPara = 0;
        for (int i = 1; i < arr.Length; i++)
        {
            eventDispatcher.DispatchEvent(eventKe + i.ToString(), arr[i] == 1 ? 1 : 0);
            if (firstEventPara == 0 && arr[i] == 1)
            {
                firstEventPara = 1;
            }
        }

        // The bare key carries the full 0-to-3 array, so a listener can tell filled and closed
        // slots apart.
        eventDispatcher.DispatchEvent(eventKe, firstEventPara, arr);
    }


    #endregion
    #region 阵法英雄是否能觉醒
    /// <summary>
    /// Same per-slot pattern, lit where HeroDataCenter.CouldAwaken is true. It also returns without
    /// dispatching when the player has no hero debris.
    /// </summary>
    public void FormationHeroCouldAwaken()
    {
        List<ArenaEmbattleInfo> embattleList = ArenaDataCenter.GetMyFormation();
        if (embattleList.Count == 0)
            return;
        List<HeroData> heroList = HeroDataCenter.GetHeroData();
        if (heroList.Count == 0)
            return;
        List<HeroDebrisData> debrisHeroList = HeroDataCenter.GetHeroDebrisData();
        if (debrisHeroList.Count == 0)
            return;

        int[] arr = new int[StaticDataCenter.maxFormationSize + 1];
        for (int i = 0; i < embattleList.Count; i++)
        {
            ArenaEmbattleInfo info = embattleList[i];
            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(info.heroKey);
            if (hero == null)
                continue;
            arr[info.index] = HeroDataCenter.CouldAwaken(hero) ? 1 : 0;
        }

        string eventKe = EmRedPointType.FormationHeroCouldAwaken.ToString();
        int firstEventPara = 0;
        for (int i = 1; i < arr.Length; i++)
        {
            eventDispatcher.DispatchEvent(eventKe + i.ToString(), arr[i]);
            if (firstEventPara == 0 && arr[i] > 0)
            {
                firstEventPara = 1;
            }
        }
        eventDispatcher.DispatchEvent(eventKe, firstEventPara, arr);
    }
    #endregion
    #region 头像红点
    /// <summary>
    /// Compares how many hero ids the role owns with the id list stored as JSON in player
    /// preferences. More owned ids than stored ones dispatches 1; otherwise, or when either list is
    /// null, it dispatches 0.
    /// </summary>
    public void CheckHeadIcon()
    {
        var str = PlayerPreferEntries.getAlreadyHadHeadIcon();
        var listWatch =   JsonMapper.ToObject<List<int>>(str);
        var isNew = false;
        if (RoleDataCenter.GetOwendHeroIds() !=null && listWatch!=null)
        {
            isNew = RoleDataCenter.GetOwendHeroIds().Count > listWatch.Count;
        }
        RedPointManager.GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeadIcon.ToString(), new object[] { (isNew ? 1 : 0) });
    }
    #endregion
    #region 等级红包(活动和限时红包进入界面立刻检查销除，通知期为1秒)
    /// <summary>
    /// Lights the level red-packet key, the general OperationActivity key, and the
    /// OperationActivity keys followed by each of the three red-packet function ids. It never sends
    /// an unlit state.
    /// </summary>
    public void LevelRedPacket()
    {
        var key = EmRedPointType.LevelRedPacket.ToString();
        eventDispatcher.DispatchEvent(key, new object[] { 1 });
        RedPointManager.GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.OperationActivity.ToString(), new object[] { 1 });//新版
        eventDispatcher.DispatchEvent(EmRedPointType.OperationActivity.ToString() + (int)EmFunctionID.EmFuncActivityRedPacket, new object[] { 1 });
        eventDispatcher.DispatchEvent(EmRedPointType.OperationActivity.ToString() + (int)EmFunctionID.EmFuncActivityRedPacket2, new object[] { 1 });
        eventDispatcher.DispatchEvent(EmRedPointType.OperationActivity.ToString() + (int)EmFunctionID.EmFuncActivityRedPacket3, new object[] { 1 });
    }
    #endregion
    #region 必过试炼
    public void DispatchMustBe()
    {
        var key = EmRedPointType.Survey.ToString();
        eventDispatcher.DispatchEvent(key, new object[] { 1 });
    }
    #endregion
    #region 挑战BOSS
    public void DispatchChallege()
    {

    }
    #endregion
    #region 成长基金和等级推荐每日刷新
    /// <summary>
    /// Does nothing unless SystemDataCenter.newDay is set; when it is set, it lights the
    /// growth-foundation and level-recommend keys.
    /// </summary>
    public void DispatchNewDayEvent()
    {
        if (!SystemDataCenter.newDay)
            return;

        string key = EmRedPointType.GrowthFoundation.ToString();
        eventDispatcher.DispatchEvent(key, 1);

        // 等级推荐
        key = EmRedPointType.LevelRecommend.ToString();
        eventDispatcher.DispatchEvent(key, 1);
    }
    #endregion
    #region 入口之类的红点可见性
    /// <summary>
    /// 主界面的实例入口上的任何一个红点是否可见
    /// </summary>
    /// <returns></returns>
    public static bool IsMainUIPanelRedPointActive_Instance()
    {
        // Returns true when the main city panel does not exist, unlike the other checks below,
        // which return false in that case.
        if (MainCityUIPanel.instance == null)
        {
            return true;
        }
        FunctionBtnCtrl ctrl = MainCityUIPanel.instance.instanceEntranceBtn;

        // Looks at every UIRedPointServer component on the instance entrance button; any one with
        // an active image makes the result true.
        UIRedPointServer[] redPoints = ctrl.GetComponents<UIRedPointServer>();

        foreach (UIRedPointServer redPint in redPoints)
        {
            if (redPint.redPointImage.activeSelf)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 主界面的活动入口上的红点是否可见
    /// </summary>
    /// <returns></returns>
    public static bool IsMainUIPanelRedPointActive_Activity()
    {
        if (MainCityUIPanel.instance == null)
        {
            return false;
        }
        FunctionBtnCtrl ctrl = MainCityUIPanel.instance.GetFunctionBtn((int)EmMainfunctionID.EmMainActive);
        if (ctrl == null)
        {
            return false;
        }
        // Reads the single UIRedPointActivity component on the activity button; the result is that
        // component's image state.
        UIRedPointActivity redPint = ctrl.GetComponent<UIRedPointActivity>();
        return redPint.redPointImage.activeSelf;
    }

    /// <summary>
    /// 主界面的运营活动入口上的红点是否可见
    /// </summary>
    /// <returns></returns>
    public static bool IsMainUIPanelRedPointActive_OperationActivity()
    {
        if (MainCityUIPanel.instance == null)
        {
            return false;
        }

        FunctionBtnCtrl ctrl = MainCityUIPanel.instance.GetFunctionBtn((int)EmMainfunctionID.EmMainGetVIP);
        if (ctrl == null)
        {
            return false;
        }

        UIRedPointServer redPint = ctrl.GetComponent<UIRedPointServer>();
        return redPint.redPointImage.activeSelf;
    }

    /// <summary>
    /// 主界面的卡牌图标上的任何一个红点是否可见
    /// </summary>
    /// <returns></returns>
    public static bool IsMainUIPanelRedPointActive_Formation()
    {
        if (MainCityUIPanel.instance == null)
        {
            return false;
        }
        FunctionBtnCtrl ctrl = MainCityUIPanel.instance.GetFunctionBtnByName(EmFunctionBtnName.Formation);
        if (ctrl == null)
        {
            return false;
        }
        UIRedPoint[] redPoints = ctrl.GetComponents<UIRedPoint>();

        foreach (UIRedPoint redPint in redPoints)
        {
            // The first red point whose event key contains the HeroHasStrongEquip name decides the
            // result. This matches the per-position keys, such as that name followed by a position
            // number.
            if (redPint.eventkey.Contains(EmRedPointType.HeroHasStrongEquip.ToString()))
            {
                return redPint.redPointImage.activeSelf;
            }
        }
        return false;
    }

    /// <summary>
    /// 场景界面的碎片入口上的红点是否可见
    /// </summary>
    /// <returns></returns>
    public static bool IsSceneUIPanelRedPointActive_OrnamentGrab()
    {
        if (SceneUIPanel.instance == null)
        {
            return false;
        }
        UIRedPoint[] redPoints = SceneUIPanel.instance.redPointArray;

        foreach (UIRedPoint redPint in redPoints)
        {
            // Scans the scene panel's red point array; the first red point whose key contains the
            // OrnementCanComposite name decides the result.
            if (redPint.eventkey.Contains(EmRedPointType.OrnementCanComposite.ToString()))
            {
                return redPint.redPointImage.activeSelf;
            }
        }
        return false;
    }

    public static bool IsShowRedPoint()
    {
        return true;
    }
    #endregion

    /// <summary>
    /// Delegate type of the static panelCloseDelegate field; it takes a variable list of object
    /// arguments.
    /// </summary>
    public delegate void PanelCloseDelegateFunc(params object[] paras);
}
