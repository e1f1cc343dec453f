/// <summary>
/// MoneyTreeIconTemplateVO table, keyed by ID.
/// </summary>
public class MoneyTreeIconTemplateVODataCenter : TemplateVODataCenter<MoneyTreeIconTemplateVODataCenter, MoneyTreeIconTemplateVO>
{
    protected override int GetID(MoneyTreeIconTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
