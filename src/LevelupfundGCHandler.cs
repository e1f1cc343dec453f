/// <summary>
/// 成长基金-显示
/// </summary>
public class LevelupfundGCHandler
{

    public LevelupfundGCHandler()
    {
    }


    public static void GC_Show_LevelUpFund(GC_Show_LevelUpFund_Msg msg)
    {
        // Each handler keeps one order: store the data in GrowthFundDataCenter, raise its event
        // with the message, then recompute the award red point.
        GrowthFundDataCenter.GrowthFundShow(msg);
        DynamicDataCenter.ReceiveData(EmDataType.GROWTHFUND_SHOW, new object[] { msg });
        RedPointManager.GetInstance().GrowthFundCanAward();
        // The show and activate handlers also refresh the month card and growth fund
        // notifications; the award handler does not.
        NotificationManager.GetInstance().NotifyMonthCardAndGrowthFund();
    }


    public static void GC_Active_LevelUpFund(GC_Active_LevelUpFund_Msg msg)
    {
        GrowthFundDataCenter.GrowthFundActive(msg);
        DynamicDataCenter.ReceiveData(EmDataType.GROWTHFUND_ACTIVE, new object[] { msg });
        RedPointManager.GetInstance().GrowthFundCanAward();
        // The result panel opens only after the data and the red point are updated.
        UIPanelManagerLocal.instance.OpenPanel("City/GrowthFundResultPanel");
        NotificationManager.GetInstance().NotifyMonthCardAndGrowthFund();
    }


    public static void GC_Award_LevelUpFund(GC_Award_LevelUpFund_Msg msg)
    {
        GrowthFundDataCenter.GrowthFundAward(msg);
        DynamicDataCenter.ReceiveData(EmDataType.GROWTHFUND_AWARD, new object[] { msg });
        RedPointManager.GetInstance().GrowthFundCanAward();
    }
}
