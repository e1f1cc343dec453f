/*
 * Keeps the client-side state for the guild boss feature: the latest boss info, the reward claim
 * states and the warehouse contents. Static Recieve* handlers store or apply a server message and
 * then notify listeners through DynamicDataCenter with an EmDataType key. The singleton, created
 * on first access, builds one first-kill and one repeat-kill reward entry per boss reward template
 * row. RecieveClubBoss_RewardList then rates each entry against the level and HP held in
 * clubBossInfo, so RecieveBossList must have stored that first. RemoveAllData empties the lists
 * and drops the singleton, so the next access rebuilds it from the templates.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class ClubBossDataCenter
{
    #region 工会领地数据

    /// <summary>
    /// Null until RecieveBossList runs and again after RemoveAllData; the reward rating,
    /// GetCurLvRewards, HasNewRewardByLv, the buy-count handler and the reset handler all read it
    /// without a null check.
    /// </summary>
    public static GC_Get_Club_BossInfo_Msg clubBossInfo;
    public static GC_ClubBoss_battle_reward_Msg battleReward;
    public static GC_ClubBoss_Lv_Reward_List_Msg clubRewardInfo;
    static ClubBossDataCenter _instance;
    /// <summary>
    /// The first access creates the object and runs InitRewards, so the reward lists, canGetRewards
    /// and wareHouseList are all non-null on any instance reached through here.
    /// </summary>
    public static ClubBossDataCenter instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ClubBossDataCenter();
                _instance.InitRewards();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Amount subtracted from a warehouse stack when a distribution reply arrives; starts at -1.
    /// </summary>
    public static int CurSellCount = -1;
    #region 奖励信息

    /// <summary>
    /// One claimable reward for one boss level; the same objects are shared by the two lists,
    /// canGetRewards and the lists GetCurLvRewards returns, so changing a field here is seen
    /// everywhere.
    /// </summary>
    public class ArmyBossRewardData
    {
        public int giftID;
        public int lv;
        public bool isNew;//是否是first的
        public ERewardType rwType;
        public int itemType;
        public int iconID;
        public bool isFirst;//是否是第一击杀奖励
    }
    public enum ERewardType
    {
        EReward_HadGet,
        EReward_CanGet,
        EReward_NotCanGet
    }
    public List<ArmyBossRewardData> firstKillRewards;
    public List<ArmyBossRewardData> reKillRewards;
    /// <summary>
    /// Keyed by boss level, with at most one reward per level. First-kill entries are added before
    /// repeat-kill ones and the repeat pass skips levels already present, so a level's first-kill
    /// reward wins.
    /// </summary>
    public Dictionary<int, ArmyBossRewardData> canGetRewards;
    /// <summary>
    /// Each template row gives two entries with the same bossLv, both starting as not claimable.
    /// Icon and item type come from looking up the gift ID as a GoodieBag item. wareHouseList is
    /// also created here, so the warehouse handlers depend on the singleton having been built.
    /// </summary>
    void InitRewards()
    {
        this.firstKillRewards = new List<ArmyBossRewardData>();
        this.reKillRewards = new List<ArmyBossRewardData>();
        this.canGetRewards = new Dictionary<int, ArmyBossRewardData>();
        this.wareHouseList = new List<ClubWarehouseItemData>();
        ArmyBossRewardTemplateVO[] list = ArmyBossRewardTemplateVODataCenter.instance.array;
        foreach (ArmyBossRewardTemplateVO item in list)
        {
            ArmyBossRewardData newData = new ArmyBossRewardData();
            newData.giftID = item.firstKill;
            newData.lv = item.bossLv;
            newData.rwType = ERewardType.EReward_NotCanGet;
            newData.isNew = true;
            CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo((int)EItemType.GoodieBag, newData.giftID, false);
            newData.iconID = bundle.iconID;
            newData.itemType = bundle.itemType;
            this.firstKillRewards.Add(newData);

            ArmyBossRewardData reData = new ArmyBossRewardData();
            reData.giftID = item.repeatKill;
            reData.lv = item.bossLv;
            reData.isNew = false;
            reData.rwType = ERewardType.EReward_NotCanGet;
            bundle = MaterialOriginPanel.GetCommonItemInfo((int)EItemType.GoodieBag, reData.giftID, false);
            reData.iconID = bundle.iconID;
            reData.itemType = bundle.itemType;
            this.reKillRewards.Add(reData);
        }
    }
    #endregion
    #region 工会boss接受事件逻辑
    /// <summary>
    /// Stores the boss state and then calls for the level reward list, whose reply reaches
    /// RecieveClubBoss_RewardList and is rated against this stored level and HP.
    /// </summary>
    public static void RecieveBossList(GC_Get_Club_BossInfo_Msg msg)
    {
        clubBossInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_INFOLIST);
        ClubbossCGMessage.CG_ClubBoss_Lv_Reward_List(true);
    }
    /// <summary>
    /// Scans boxInfos for the level; if several match, the last one wins, and 0 is returned when
    /// none matches. Needs clubRewardInfo to have arrived.
    /// </summary>
    public static int GetClubBossRewardAlreadyCount(int lv)
    {
        int count = 0;
        for (int i = 0; i < clubRewardInfo.boxInfos.Count; i++)
        {
            if (clubRewardInfo.boxInfos[i].lv == lv)
                count = clubRewardInfo.boxInfos[i].num;
        }
        return count;
    }
    /// <summary>
    /// States are never reset to not claimable at the start, so entries keep what earlier messages
    /// gave them and are only promoted, except repeat-kill entries demoted in the backward pass.
    /// Example: boss at level 5 with hp 0 and fist {1,2}: first-kill levels 1 and 2 become claimed,
    /// and 3, 4 and 5 become claimable and enter canGetRewards.
    /// </summary>
    public static void RecieveClubBoss_RewardList(GC_ClubBoss_Lv_Reward_List_Msg msg)
    {
        clubRewardInfo = msg;
        instance.canGetRewards.Clear();
        if (msg.fist.Count > 0)//初见
        {
            for (int i = instance.firstKillRewards.Count - 1; i >= 0; i--)
            {
                ArmyBossRewardData rwData = instance.firstKillRewards[i];
                if (msg.fist.Contains(rwData.lv))
                {
                    rwData.rwType = ERewardType.EReward_HadGet;
                }
            }
        }
        // A level below the current boss level counts as beaten; the current level counts only
        // once its HP has dropped below 1.
        for (int i = 0, cnt = instance.firstKillRewards.Count; i < cnt; i++)
        {
            ArmyBossRewardData rwData = instance.firstKillRewards[i];
            // canGetRewards is keyed by level and is rebuilt on each message, so a level already in it
            // is skipped. This keeps Add from throwing on a repeated level.
            if (rwData.rwType != ERewardType.EReward_HadGet && !msg.fist.Contains(rwData.lv) &&
                !instance.canGetRewards.ContainsKey(rwData.lv))
            {
                int curBossLv = clubBossInfo.lv;
                if (curBossLv > rwData.lv)
                {
                    rwData.rwType = ERewardType.EReward_CanGet;
                    instance.canGetRewards.Add(rwData.lv, rwData);
                }
                else if (curBossLv == rwData.lv && clubBossInfo.hp < 1)
                {
                    rwData.rwType = ERewardType.EReward_CanGet;
                    instance.canGetRewards.Add(rwData.lv, rwData);
                }
            }
        }

        // The backward pass runs only when the message lists at least one claimed repeat-kill
        // level.
        if (msg.repetition.Count > 0)
        {
            // Goes backwards over the list. A repeat-kill reward is held as not claimable while
            // the first-kill reward for the same level is still unclaimed.
            for (int i = instance.reKillRewards.Count - 1; i >= 0; i--)
            {
                ArmyBossRewardData reData = instance.reKillRewards[i];
                if (msg.repetition.Contains(reData.lv))
                {
                    reData.rwType = ERewardType.EReward_HadGet;
                }
                else if (HasCanGetFirstKillReward(reData.lv))//首刀没领
                {
                    reData.rwType = ERewardType.EReward_NotCanGet;
                }
            }
        }
        // Levels already in canGetRewards are skipped. Example: boss level 5 dead, fist {1,2,3,4},
        // repetition {1}: level 5's first-kill reward holds key 5, repeat levels 2 to 4 become
        // claimable, and repeat level 5 is left out.
        for (int i = 0, cnt = instance.reKillRewards.Count; i < cnt; i++)
        {
            ArmyBossRewardData reData = instance.reKillRewards[i];
            if (!msg.repetition.Contains(reData.lv) && !instance.canGetRewards.ContainsKey(reData.lv))
            {
                int curBossLv = clubBossInfo.lv;
                if (curBossLv > reData.lv)
                {
                    reData.rwType = ERewardType.EReward_CanGet;
                    instance.canGetRewards.Add(reData.lv, reData);
                }
                else if (curBossLv == reData.lv && clubBossInfo.hp < 1)
                {
                    reData.rwType = ERewardType.EReward_CanGet;
                    instance.canGetRewards.Add(reData.lv, reData);
                }
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_REWARDLIST);
    }
    /// <summary>
    /// Linear scan of the first-kill list; false when the level has no entry or its entry is not
    /// claimable.
    /// </summary>
    static bool HasCanGetFirstKillReward(int lv)
    {
        foreach (var item in instance.firstKillRewards)
        {
            if (item.lv == lv && item.rwType == ERewardType.EReward_CanGet)
            {
                return true;
            }
        }
        return false;
    }
    public static void RecieveArmyBoss_GetReward(GC_Get_ClubBoss_Lv_Reward_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_GETREWARD, msg.feedback);
    }

    /// <summary>
    /// Returns the entry for the level plus every claimable entry at or below the current boss
    /// level. It also sets isFirst on every entry of the chosen list, and those objects are shared,
    /// so the flag reflects the most recent call.
    /// </summary>
    public List<ArmyBossRewardData> GetCurLvRewards(int lv, bool isFirst)
    {
        List<ArmyBossRewardData> curLvRewards = new List<ArmyBossRewardData>();
        if (isFirst)
        {
            foreach (var item in instance.firstKillRewards)
            {
                if (item.lv == lv)
                {
                    curLvRewards.Add(item);
                }
                else if (item.lv <= clubBossInfo.lv && item.rwType == ERewardType.EReward_CanGet)
                {
                    curLvRewards.Add(item);
                }
                item.isFirst = isFirst;
            }
        }
        else
        {
            foreach (var item in instance.reKillRewards)
            {
                if (item.lv == lv)
                {
                    curLvRewards.Add(item);
                }
                else if (item.lv <= clubBossInfo.lv && item.rwType == ERewardType.EReward_CanGet)
                {
                    curLvRewards.Add(item);
                }
                item.isFirst = isFirst;
            }
        }
        return curLvRewards;
    }
    /// <summary>
    /// 是否有对应等级的新奖励
    /// </summary>
    public int HasNewRewardByLv(int lv)
    {
        // A negative lv matches any claimable entry. An lv equal to the current boss level matches
        // claimable entries at or below it, and any other lv matches only its own level. A
        // first-kill match returns 1 and a repeat-kill match returns 2, though with a negative lv
        // both loops return 1; 0 means nothing is claimable.
        foreach (var item in firstKillRewards)
        {
            if (lv < 0)
            {
                if (item.rwType == ERewardType.EReward_CanGet)
                {
                    return 1;
                }
            }
            else if (lv == clubBossInfo.lv)
            {
                if (lv >= item.lv && item.rwType == ERewardType.EReward_CanGet)
                {
                    return 1;
                }
            }
            else if (lv == item.lv && item.rwType == ERewardType.EReward_CanGet)
            {
                return 1;
            }
        }
        foreach (var item in reKillRewards)
        {
            if (lv < 0)
            {
                if (item.rwType == ERewardType.EReward_CanGet)
                {
                    return 1;
                }
            }
            else if (lv == clubBossInfo.lv)
            {
                if (lv >= item.lv && item.rwType == ERewardType.EReward_CanGet)
                {
                    return 2;
                }
            }
            else if (lv == item.lv && item.rwType == ERewardType.EReward_CanGet)
            {
                return 2;
            }
        }
        return 0;
    }


    public static void RecieveArmyBoss_GetBattleReward(GC_ClubBoss_battle_reward_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_GETBattleREWARD);
    }
    /// <summary>
    /// The panel is shown only when the boss UI and its rank panel both exist; the broadcast goes
    /// out either way.
    /// </summary>
    public static void RecieveArmyBoss_RankList(GC_Get_Club_BossRanking_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_HURTRANKLIST);

        if (ClubBossUIPanel.instance != null && ClubBossUIPanel.instance.bossRankPanel != null)
        {
            ClubBossUIPanel.instance.bossRankPanel.gameObject.SetActive(true);
            ClubBossUIPanel.instance.bossRankPanel.Show(msg.roleList);
        }
    }
    /// <summary>
    /// Applies the purchase locally without reading the message: one more remaining attempt and one
    /// more counted VIP purchase.
    /// </summary>
    public static void RecieveArmyBoss_BuyCount(GC_ClubBoss_Buy_BattleCount_Msg msg)
    {
        clubBossInfo.surplustimes++;
        clubBossInfo.vipbuytimes ++;
        if (ClubBossUIPanel.instance != null)
            ClubBossUIPanel.instance.BuyFightCountCallBack();
    }
    #endregion
    #region 公会仓库信息
    /// <summary>
    /// Pairs a server warehouse item with its item template, which may be null if no template
    /// matches the item ID.
    /// </summary>
    public class ClubWarehouseItemData
    {
        public ClubBossItem bossItem;
        public ItemTemplateVO template;
    }
    public List<ClubWarehouseItemData> wareHouseList;
    public bool canSentItem = false;
    /// <summary>
    /// Merges into the existing list: items with a known key are updated in place, new keys are
    /// appended, and items missing from the message are not removed.
    /// </summary>
    public static void RecieveArmyBoss_Warehouse(GC_ClubBoss_Show_BagInfo_List_Msg msg)
    {
        instance.canSentItem = msg.issend == 1;
        foreach (var item in msg.showClubBossBagList)
        {
            instance.TurnToWarehouseItemData(item);
        }
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_WAREHOUSE);
    }
    /// <summary>
    /// Matches by key with a linear search, then refreshes both the server item and its template.
    /// </summary>
    void TurnToWarehouseItemData(ClubBossItem item)
    {
        ClubWarehouseItemData tempData = null;
        foreach (var whItem in wareHouseList)
        {
            if (whItem.bossItem.key == item.key)
            {
                tempData = whItem;
                break;
            }
        }
        if (tempData == null)
        {
            tempData = new ClubWarehouseItemData();
            wareHouseList.Add(tempData);
        }
        tempData.bossItem = item;
        tempData.template = ItemTemplateVODataCenter.GetTemplateVO(item.itemId);
    }
    public static void RecieveArmyBoss_FenFaItem(GC_ClubBoss_Send_Item_Msg msg)
    {
        RemoveWareHouseItem(msg.key);
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_FENFAITEM);
    }
    /// <summary>
    /// Only the first entry with the key is changed. Example: a count of 5 with CurSellCount 2
    /// leaves 3; once the count reaches 0 or less, the entry is removed.
    /// </summary>
    static void RemoveWareHouseItem(long key)
    {
        for (int i = instance.wareHouseList.Count - 1; i >= 0; i--)
        {
            if (key == instance.wareHouseList[i].bossItem.key)
            {
                instance.wareHouseList[i].bossItem.count -= CurSellCount;
                if (instance.wareHouseList[i].bossItem.count <= 0)
                {
                    instance.wareHouseList.RemoveAt(i);
                }
                break;
            }
        }
    }
    #endregion
    #region 总排名反馈
    public static void RecieveArmyBoss_TotalRanking(GC_Show_Club_Boss_Rank_Msg msg)
    {
        RankingDataCenter.armyBossRankData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_RANKING);
    }
    #endregion
    #region 重置Boss
    /// <summary>
    /// Changes only the reset fields of the stored boss info, then rebroadcasts the boss info type
    /// so listeners redraw it.
    /// </summary>
    public static void RecieveArmyBoss_Reset(GC_Club_Boss_reset_Msg msg)
    {
        clubBossInfo.resetCount = msg.resetCount;
        clubBossInfo.resetNum = msg.resetNum;
        clubBossInfo.isReset = msg.isReset;

        UIPopTipsManager.PopText(StormLocalization.Get("ArmyBossResetSuccess"));
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_INFOLIST);
    }
    #endregion
    #region 根据工会等级获取排名配置
    /// <summary>
    /// Returns the first template whose range holds lv, inclusive at both ends, or null when no
    /// range matches.
    /// </summary>
    public ArmyBossRankingTemplateVO GetArmyBossRankingDataByLv(int lv)
    {
        ArmyBossRankingTemplateVO[] rankAry = ArmyBossRankingTemplateVODataCenter.instance.array;
        foreach (var item in rankAry)
        {
            if (lv >= item.lowerLimit && lv <= item.topLimit)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Treats the last template row as the highest VIP tier. A VIP level above it gets that row's
    /// buyNum; otherwise the result is the largest buyNum among rows with exactly that VIP level,
    /// and 0 if none exists. Example: last row vip 15 and level 17 gives row 15's buyNum.
    /// </summary>
    public int CanBuyCountByVipLv(int vipLV)
    {
        int buyNum = 0;
        ArmyBossBuyTemplateVO maxVipBuy = ArmyBossBuyTemplateVODataCenter.instance.array[ArmyBossBuyTemplateVODataCenter.instance.array.Length - 1];
        if (vipLV > maxVipBuy.vip)
        {
            buyNum = maxVipBuy.buyNum;
        }
        else
        {
            ArmyBossBuyTemplateVO[] rankAry = ArmyBossBuyTemplateVODataCenter.instance.array;
            foreach (var item in rankAry)
            {
                if (item.vip == vipLV && item.buyNum > buyNum)
                {
                    buyNum = item.buyNum;
                }
            }
        }
        return buyNum;
    }
    #endregion
    #region 移除数据
    /// <summary>
    /// The lists are set to null on this object, so it must not be used again after the call; the
    /// next instance access builds a fresh object from the templates.
    /// </summary>
    public void RemoveAllData()
    {
        clubBossInfo = null;
        firstKillRewards.Clear();
        firstKillRewards = null;
        reKillRewards.Clear();
        reKillRewards = null;
        wareHouseList.Clear();
        wareHouseList = null;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_INFOLIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_HURTRANKLIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_BUYCOUNT);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_WAREHOUSE);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_FENFAITEM);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_REWARDLIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_GETREWARD);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_GETBattleREWARD);
        _instance = null;
    }
    #endregion
    #endregion
}
