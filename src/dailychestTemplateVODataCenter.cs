/// <summary>
/// dailychestTemplateVO table, keyed by id.
/// </summary>
public class dailychestTemplateVODataCenter : TemplateVODataCenter<dailychestTemplateVODataCenter, dailychestTemplateVO>
{
    protected override int GetID(dailychestTemplateVO templateVO)
    {
        return templateVO.id;
    }
}
