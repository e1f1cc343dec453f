/// <summary>
/// Kinds named by UIOperationActivityPanel.cs.
/// </summary>
public enum ActivtyTemplateType
{
    Exchange = 3,
    Common = 1,
    CommonWithProgressBar = 2,
    Daily = 0,
    Jump = 4,
    DailyRecharge = 5,
    GrowUpGiftBag = 6,
    MonthAndWeekGiftBag = 7,
}
