/// <summary>
/// WarhighestTemplateVO table, keyed by ID.
/// </summary>
public class WarhighestTemplateVODataCenter : TemplateVODataCenter<WarhighestTemplateVODataCenter, WarhighestTemplateVO>
{
    protected override int GetID(WarhighestTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
