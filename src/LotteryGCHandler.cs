/// <summary>
/// 抽奖
/// </summary>
public class LotteryGCHandler
{

    public LotteryGCHandler()
    {
    }

    /// <summary>
    /// 所有宝物信息
    /// </summary>
    public static void GC_Show_Lottery(GC_Show_Lottery_Msg msg)
    {
        TreasureDataCenter.SetTreasureServerData(msg);
    }

    /// <summary>
    /// 宝物抽取
    /// </summary>
    public static void GC_Lottery(GC_Lottery_Msg msg)
    {
        //奖励宝箱列表
        TreasureDataCenter.UpdateTreasureServerData(msg);
        // This reply expects TreasureUIpanel.Instance to be set, since it is used directly.
        TreasureUIpanel.Instance.dropsBG.SetActive(false);
        // The reward panel gets two array elements: the reward list, then the draw id.
        UIPanelManagerLocal.instance.OpenPanel("City/TreasureRewardPanel", new object[] { msg.lotteryRewardList,msg.id});
        DataEyeUtil.GetInstance().DataEyeCoinGain(msg);
    }

    /// <summary>
    /// 抽中道具广播
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Lottery_BroadCast(GC_Get_Lottery_BroadCast_Msg msg)
    {
        // The broadcast message is handed to the treasure panel as its only argument.
        UIPanelManagerLocal.instance.OpenPanel("City/TreasureUIPanel", new object[]{msg});
    }

    /// <summary>
    /// 宝物刷新
    /// </summary>
    public static void GC_Ref_Prop(GC_Ref_Prop_Msg msg)
    {
        // Only feedback 1000 enters this branch. Any other value leaves isRefreshProp unchanged
        // and shows no tip.
        if (msg.feedback == 1000)
        {
            TreasureDataCenter.isRefreshProp = true;
            UIPopTipsManager.PopText(StormLocalization.Get("Treasure_RefreshSuccess"), true);
        }
    }

    /// <summary>
    /// 获取当天幸运奖池道具Id
    /// </summary>
    public static void GC_Get_Luck_Prop_Id(GC_Get_Luck_Prop_Id_Msg msg)
    {
        // As with refresh, only feedback 1000 sets the lucky flag and adds the luckyPropsId. Other
        // values change nothing.
        if (msg.feedback == 1000)
        {
            TreasureDataCenter.isReceiveLuckyItem = true;
            TreasureDataCenter.receiveLuckyItemList.Add(msg.luckyPropsId);
        }
    }
}
