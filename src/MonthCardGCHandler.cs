/// <summary>
/// 月卡
/// </summary>
public class MonthCardGCHandler
{

    public MonthCardGCHandler()
    {

    }

    public static void GC_Show_MonthCard_Info(GC_Show_MonthCard_Info_Msg msg)
    {
        ChargeDataCenter.ReceiveMonthCardInfo(msg);
        // Both the show and update handlers recompute the month card red point after
        // ChargeDataCenter changes.
        RedPointManager.GetInstance().MonthCardCanAward();
    }


    public static void GC_Update_MonthCard_Info(GC_Update_MonthCard_Info_Msg msg)
    {
        ChargeDataCenter.UpdateMonthCardInfo(msg);
        RedPointManager.GetInstance().MonthCardCanAward();
    }
}
