/// <summary>
/// Caches the latest ranking messages from the server, one field per ranking kind, and republishes
/// each message through DynamicDataCenter under its own data type so open views can react.
/// OnPanelOpened sets the caches to null so a reopened panel does not show the previous lists.
/// RemveAllDatas drops the five published entries together with their callbacks.
/// </summary>
public class RankingDataCenter
{
    #region 值

    public static GC_Show_Rank_Msg rankingList;

    public static GC_HeroShow_Rank_Msg heroRankingList;

    public static GC_EquipOrnamentsShow_Rank_Msg equipOrnamentsRankingList;
    public static GC_Show_Club_Rank_Msg clubRankingData;

    public static GC_Show_Club_Boss_Rank_Msg armyBossRankData;
    public static GC_Self_Rank_Msg rankingSelfData = null;
    public static int selfPvpRank;

    #endregion

    #region 方法

    public static void OnPanelOpened()
    {
        rankingSelfData = null;
        rankingList = null;
        heroRankingList = null;
        equipOrnamentsRankingList = null;
        clubRankingData = null;
        armyBossRankData = null;
    }

    public static void OnCommonRankListReceived(GC_Show_Rank_Msg msg)
    {
        rankingList = msg;
        DynamicDataCenter.ReceiveData(EmDataType.RANKING_SHOW, msg);
    }

    public static void OnCommonSelfRankDataReceived(GC_Self_Rank_Msg msg)
    {
        rankingSelfData = msg;
        // selfPvpRank keeps the rank as a plain int, so it survives when OnPanelOpened clears
        // rankingSelfData.
        selfPvpRank = msg.rank;
        DynamicDataCenter.ReceiveData(EmDataType.RANKING_SELF, msg);
    }

    public static void OnHeroRankListReceived(GC_HeroShow_Rank_Msg msg)
    {
        heroRankingList = msg;
        DynamicDataCenter.ReceiveData(EmDataType.RANKING_HERO, msg);
    }

    public static void OnEquipOrnamentListReceived(GC_EquipOrnamentsShow_Rank_Msg msg)
    {
        equipOrnamentsRankingList = msg;
        // The low, middle and advance equipment rank types are published as RANKING_EQUIPMENT, and
        // any other type in this message goes to RANKING_ORNAMNET. Both kinds share the single
        // equipOrnamentsRankingList field, so whichever arrived last is the one held.
        ERankingType type = (ERankingType)msg.rankType;
        if (type == ERankingType.EquipLowRanking || type == ERankingType.EquipMiddleRanking || type == ERankingType.EquipAdvanceRanking)
        {
            DynamicDataCenter.ReceiveData(EmDataType.RANKING_EQUIPMENT, msg);
        }
        else
        {
            DynamicDataCenter.ReceiveData(EmDataType.RANKING_ORNAMNET, msg);
        }
    }

    #endregion

    public static void RemveAllDatas()
    {
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RANKING_SHOW);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RANKING_SELF);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RANKING_HERO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RANKING_EQUIPMENT);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RANKING_ORNAMNET);
      
    }
    
}
