/// <summary>
/// 排行
/// </summary>
public class RankGCHandler
{
    public RankGCHandler()
    {
    }

    /// <summary>
    /// 处理通用排行列表
    /// </summary>
    public static void GC_Show_Rank(GC_Show_Rank_Msg msg)
    {
        // Common, hero and ornament rank lists each have their own RankingDataCenter callback.
        RankingDataCenter.OnCommonRankListReceived(msg);
    }

    /// <summary>
    /// 显示英雄排行信息
    /// </summary>
    public static void GC_HeroShow_Rank(GC_HeroShow_Rank_Msg msg)
    {
        RankingDataCenter.OnHeroRankListReceived(msg);
    }

    /// <summary>
    /// 显示饰品排行信息
    /// </summary>
    public static void GC_EquipOrnamentsShow_Rank(GC_EquipOrnamentsShow_Rank_Msg msg)
    {
        RankingDataCenter.OnEquipOrnamentListReceived(msg);
    }

    /// <summary>
    /// 返回精英副本击杀boss排行
    /// </summary>
    public static void GC_ElisitcopyKillBossShow_Rank(GC_ElisitcopyKillBossShow_Rank_Msg msg)
    {
        // The elite copy boss ranking skips RankingDataCenter and is raised directly as
        // RANKING_ELITECOPY. Every other rank reply here is stored in RankingDataCenter.
        DynamicDataCenter.ReceiveData(EmDataType.RANKING_ELITECOPY, new object[] { msg });
    }

    /// <summary>
    /// 保存通用的自己的排名数据
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Self_Rank(GC_Self_Rank_Msg msg)
    {
        // The player's own rank uses a callback separate from the common rank list.
        RankingDataCenter.OnCommonSelfRankDataReceived(msg);
    }
}
