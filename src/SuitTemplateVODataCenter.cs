/// <summary>
/// SuitTemplateVO table, keyed by id.
/// </summary>
public class SuitTemplateVODataCenter : TemplateVODataCenter<SuitTemplateVODataCenter, SuitTemplateVO>
{
    protected override int GetID(SuitTemplateVO templateVO)
    {
        return templateVO.id;
    }
}
