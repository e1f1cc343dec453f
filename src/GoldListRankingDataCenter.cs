/*
 * Caches the gold ranking activity data: eight ranking lists split into charge and consume lists
 * by stage, the player's place in them, the stage thresholds and a reward table.
 * ReciveDataGoldListRanking copies the thresholds, picks the list from the message type, rebuilds
 * it through UpdateRankingList and notifies the matching DynamicDataCenter data type. Award
 * messages are sorted by rank and turned into rank ranges, and QueryStage classifies a value
 * against the thresholds carried in a message.
 */
using System.Collections.Generic;

/// <summary>
/// One row of a ranking list; rank is the 1-based position in the server list, not a value sent by
/// the server.
/// </summary>
public class GoldListRankingInfo
{
    /// <summary>
    ///     榜单类型
    /// </summary>
    public int type;

    /// <summary>
    ///     排名
    /// </summary>
    public int rank;

    /// <summary>
    ///     数据
    /// </summary>
    public CatonRankInfo catonRankInfo;
}

/// <summary>
/// One reward tier covering ranks min to max inclusive; on the last tier max is -1, meaning no
/// upper bound.
/// </summary>
public class GoldListAward
{
    /// <summary>
    ///     排名下限
    /// </summary>
    public int min;

    /// <summary>
    ///     排名上限
    /// </summary>
    public int max;

    /// <summary>
    ///     奖励信息
    /// </summary>
    public CatonAwardInfo catonAwardInfo;
}

public class GoldListRankingDataCenter
{
    //天榜-充值
    public static List<GoldListRankingInfo> dayChargeList = new List<GoldListRankingInfo>();

    //天榜-消费
    public static List<GoldListRankingInfo> daylConsumeList = new List<GoldListRankingInfo>();

    //皇榜-消费
    public static List<GoldListRankingInfo> finalImperialConsumeList = new List<GoldListRankingInfo>();

    //探花榜-消费
    public static List<GoldListRankingInfo> metropolitanConsumeList = new List<GoldListRankingInfo>();

    //榜眼榜-消费
    public static List<GoldListRankingInfo> provincialConsumeList = new List<GoldListRankingInfo>();

    //皇榜-充值
    public static List<GoldListRankingInfo> finalImperialChargeList = new List<GoldListRankingInfo>();

    //探花榜-充值
    public static List<GoldListRankingInfo> metropolitanChargeList = new List<GoldListRankingInfo>();

    //榜眼榜-充值
    public static List<GoldListRankingInfo> provincialChargeList = new List<GoldListRankingInfo>();

    /// <summary>
    /// consumeStage and chargeStage hold the stage type of the last consume or charge list in which
    /// the player was found, and keep these initial values until then.
    /// </summary>
    public static int consumeStage = 8;

    public static int chargeStage = 3;

    /// <summary>
    /// Index of the player in the last list received, or -1 when absent; myRank below is instead
    /// copied from the server message.
    /// </summary>
    public static int rankPos = -1;

    public static int myRank = -1;

    /// <summary>
    /// value, palace, metropolitan and provincial are overwritten by each ranking message, whatever
    /// its type.
    /// </summary>
    public static int value;

    //探花
    public static int palace;

    //榜眼
    public static int metropolitan;

    //状元
    public static int provincial;

    //奖励排行表
    public static List<GoldListAward> awardList = new List<GoldListAward>();

    public static GC_Show_Caton_Open_Data_Msg cardMsg;

    /// <summary>
    ///     更新排行榜
    /// </summary>
    /// <param name="msg"></param>
    public static void ReciveDataGoldListRanking(GC_Show_Caton_Data_Msg msg)
    {
        value = msg.value;
        palace = msg.palace;
        metropolitan = msg.metropolitan;
        provincial = msg.provincial;
        // Types without a case still update the thresholds above but leave every list untouched
        // and send no notification.
        switch ((GoldListRankingStageType) msg.type)
        {
            case GoldListRankingStageType.TYPE_CHARGE_DAY:
                UpdateRankingList(msg, dayChargeList);
                DynamicDataCenter.ReceiveData(EmDataType.GoldListRanking_Charge_Day, msg);
                break;
            case GoldListRankingStageType.TYPE_CONSUME_DAY:
                UpdateRankingList(msg, daylConsumeList);
                DynamicDataCenter.ReceiveData(EmDataType.GoldListRanking_Consume_Day, msg);
                break;
            case GoldListRankingStageType.TYPE_CHARGE_FINALIMPERIAL:
                UpdateRankingList(msg, finalImperialChargeList);
                DynamicDataCenter.ReceiveData(EmDataType.GoldListRanking_Charge_FinalImperial, msg);
                break;
            case GoldListRankingStageType.TYPE_CHARGE_METROPOLITAN:
                UpdateRankingList(msg, metropolitanChargeList);
                DynamicDataCenter.ReceiveData(EmDataType.GoldListRanking_Charge_Metropolitan, msg);
                break;
            case GoldListRankingStageType.TYPE_CHARGE_PROVINCIAL:
                UpdateRankingList(msg, provincialChargeList);
                DynamicDataCenter.ReceiveData(EmDataType.GoldListRanking_Charge_Provincial, msg);
                break;

            case GoldListRankingStageType.TYPE_CONSUME_FINALIMPERIAL:
                UpdateRankingList(msg, finalImperialConsumeList);
                DynamicDataCenter.ReceiveData(EmDataType.GoldListRanking_Consume_FinalImperial, msg);
                break;

            case GoldListRankingStageType.TYPE_CONSUME_METROPOLITAN:
                UpdateRankingList(msg, metropolitanConsumeList);
                DynamicDataCenter.ReceiveData(EmDataType.GoldListRanking_Consume_Metropolitan, msg);
                break;

            case GoldListRankingStageType.TYPE_CONSUME_PROVINCIAL:
                UpdateRankingList(msg, provincialConsumeList);
                DynamicDataCenter.ReceiveData(EmDataType.GoldListRanking_Consume_Provincial, msg);
                break;
        }
    }

    /// <summary>
    ///     更新奖励
    /// </summary>
    /// <param name="msg"></param>
    public static void ReciveDataGoldListAward(GC_Show_Caton_Award_Msg msg)
    {
        AwardSortByAscend(msg);
        DynamicDataCenter.ReceiveData(EmDataType.GoldListRanking_Award, msg);
    }

    /// <summary>
    ///     更新活动数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveDataGoldListActivity(GC_Show_Caton_Open_Data_Msg msg)
    {
        cardMsg = msg;
        DynamicDataCenter.ReceiveData(EmDataType.GoldListRanking_Open_Data, msg);
    }

    private static void UpdateRankingList(GC_Show_Caton_Data_Msg msg, List<GoldListRankingInfo> goldListRankingInfoList)
    {
        // myRank is taken from the server as sent, while rankPos is found by searching the list.
        myRank = msg.myRank;
        QueryCurrntRanking(msg);
        goldListRankingInfoList.Clear();
        for (int i = 0; i < msg.list.Count; i++)
        {
            var vo = new GoldListRankingInfo();
            // The rank comes from the order of msg.list, 1 for the first entry.
            vo.rank = i + 1;
            vo.catonRankInfo = msg.list[i];
            vo.type = msg.type;
            goldListRankingInfoList.Add(vo);
        }
    }

    //在榜单中查找当前玩家，记录其所在阶段和位置
    private static void QueryCurrntRanking(GC_Show_Caton_Data_Msg msg)
    {
        rankPos = -1;
        // The loop does not stop at a match, so if the player's key appeared twice the last index
        // would win; a match in a type with no case still sets rankPos.
        for (int i = 0; i < msg.list.Count; i++)
        {
            if (msg.list[i].uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                switch ((GoldListRankingStageType) msg.type)
                {
                    case GoldListRankingStageType.TYPE_CHARGE_DAY:
                    case GoldListRankingStageType.TYPE_CHARGE_FINALIMPERIAL:
                    case GoldListRankingStageType.TYPE_CHARGE_METROPOLITAN:
                    case GoldListRankingStageType.TYPE_CHARGE_PROVINCIAL:
                        chargeStage = msg.type;
                        break;
                    case GoldListRankingStageType.TYPE_CONSUME_DAY:
                    case GoldListRankingStageType.TYPE_CONSUME_FINALIMPERIAL:
                    case GoldListRankingStageType.TYPE_CONSUME_METROPOLITAN:
                    case GoldListRankingStageType.TYPE_CONSUME_PROVINCIAL:
                        consumeStage = msg.type;
                        break;
                }
                rankPos = i;
            }
        }
    }

    /// <summary>
    ///     奖励排序
    /// </summary>
    /// <param name="awardMsg"></param>
    private static void AwardSortByAscend(GC_Show_Caton_Award_Msg awardMsg)
    {
        awardList.Clear();
        //排序
        for (var i = 0; i < awardMsg.list.Count; i++)
        {
            // Sorts msg.list in place by ascending rank with pairwise swaps, so the same message
            // is then handed to DynamicDataCenter in sorted order.
            for (var j = i + 1; j < awardMsg.list.Count; j++)
            {
                if (awardMsg.list[i].rank > awardMsg.list[j].rank)
                {
                    var temp = awardMsg.list[i];
                    awardMsg.list[i] = awardMsg.list[j];
                    awardMsg.list[j] = temp;
                }
            }
        }

        for (var i = 0; i < awardMsg.list.Count; i++)
        {
            var awardVO = new GoldListAward();
            // Each tier runs from its own rank up to one below the next tier's rank, and the last
            // tier gets -1 as max: ranks 1, 4 and 11 give 1–3, 4–10 and 11 with no upper bound. An
            // empty list yields an empty awardList.
            if (i == awardMsg.list.Count - 1)
            {
                awardVO.min = awardMsg.list[i].rank;
                awardVO.max = -1;
                awardVO.catonAwardInfo = awardMsg.list[i];
                awardList.Add(awardVO);
                break;
            }
            awardVO.min = awardMsg.list[i].rank;
            awardVO.max = awardMsg.list[i + 1].rank - 1;
            awardVO.catonAwardInfo = awardMsg.list[i];
            awardList.Add(awardVO);
        }
    }

    /// <summary>
    ///     取得当前的榜单类型
    /// </summary>
    /// <returns></returns>
    public static int QueryStage(GC_Show_Caton_Data_Msg msg)
    {
        // Reads the thresholds from msg, not the cached fields. It returns 0 by default, 2 when
        // provincial ≤ value < metropolitan and 1 when metropolitan ≤ value < palace; the second
        // test runs last and wins if both hold. With provincial 100, metropolitan 500 and palace
        // 1000, value 300 gives 2, 700 gives 1, and 50 or 1200 give 0.
        var type = 0;
        //判断当前值在榜眼和探花之间 0普通段 1探花 2榜眼
        if (msg.value >= msg.provincial && msg.value < msg.metropolitan)
        {
            type = 2;
        }
        if (msg.value >= msg.metropolitan && msg.value < msg.palace)
        {
            type = 1;
        }
        return type;
    }
}
