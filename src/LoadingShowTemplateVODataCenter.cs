/// <summary>
/// LoadingShowTemplateVO table, keyed by ID.
/// </summary>
public class LoadingShowTemplateVODataCenter : TemplateVODataCenter<LoadingShowTemplateVODataCenter, LoadingShowTemplateVO>
{
    protected override int GetID(LoadingShowTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
