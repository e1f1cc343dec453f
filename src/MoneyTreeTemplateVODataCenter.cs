/// <summary>
/// MoneyTreeTemplateVO table, keyed by ID.
/// </summary>
public class MoneyTreeTemplateVODataCenter : TemplateVODataCenter<MoneyTreeTemplateVODataCenter, MoneyTreeTemplateVO>
{
    protected override int GetID(MoneyTreeTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
