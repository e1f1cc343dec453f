/// <summary>
/// Kinds named by UIOperationActivityPanel.cs.
/// </summary>
public enum ActivtyTemplateType
{
    Exchange = 0,
    Common = 1,
    CommonWithProgressBar = 2,
    Daily = 3,
    Jump = 4,
    DailyRecharge = 5,
    GrowUpGiftBag = 6,
    MonthAndWeekGiftBag = 7,
}
