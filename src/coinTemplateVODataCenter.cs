/// <summary>
/// coinTemplateVO table, keyed by ID.
/// </summary>
public class coinTemplateVODataCenter : TemplateVODataCenter<coinTemplateVODataCenter, coinTemplateVO>
{
    protected override int GetID(coinTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
