/// <summary>
/// DayRechargeTemplateVO table, keyed by ID.
/// </summary>
public class DayRechargeTemplateVODataCenter : TemplateVODataCenter<DayRechargeTemplateVODataCenter, DayRechargeTemplateVO>
{
    protected override int GetID(DayRechargeTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
