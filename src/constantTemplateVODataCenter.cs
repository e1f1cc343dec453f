/// <summary>
/// constantTemplateVO table, keyed by id.
/// </summary>
public class constantTemplateVODataCenter : TemplateVODataCenter<constantTemplateVODataCenter, constantTemplateVO>
{
    protected override int GetID(constantTemplateVO templateVO)
    {
        return templateVO.id;
    }
}
