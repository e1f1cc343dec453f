/// <summary>
/// LoadingTipsTemplateVO table, keyed by ID.
/// </summary>
public class LoadingTipsTemplateVODataCenter : TemplateVODataCenter<LoadingTipsTemplateVODataCenter, LoadingTipsTemplateVO>
{
    protected override int GetID(LoadingTipsTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
