/// <summary>
/// EndlessDekaronTemplateVO table, keyed by ID.
/// </summary>
public class EndlessDekaronTemplateVODataCenter : TemplateVODataCenter<EndlessDekaronTemplateVODataCenter, EndlessDekaronTemplateVO>
{
    protected override int GetID(EndlessDekaronTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
