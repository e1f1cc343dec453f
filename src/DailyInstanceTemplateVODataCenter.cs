/// <summary>
/// DailyInstanceTemplateVO table, keyed by ID.
/// </summary>
public class DailyInstanceTemplateVODataCenter : TemplateVODataCenter<DailyInstanceTemplateVODataCenter, DailyInstanceTemplateVO>
{
    protected override int GetID(DailyInstanceTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
