/// <summary>
/// EmptyGoToTemplateVO table, keyed by ID.
/// </summary>
public class EmptyGoToTemplateVODataCenter : TemplateVODataCenter<EmptyGoToTemplateVODataCenter, EmptyGoToTemplateVO>
{
    protected override int GetID(EmptyGoToTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
