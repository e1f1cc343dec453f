/// <summary>
/// One row of the daily top-up template: the top-up template and whether it was topped up today.
/// </summary>
public class OperationActivityDailyRechargeItemData
{
    public DayRechargeTemplateVO tmpl;
    public bool hasRecharged;
}
