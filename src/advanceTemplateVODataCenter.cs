/// <summary>
/// advanceTemplateVO table, keyed by ID.
/// </summary>
public class advanceTemplateVODataCenter : TemplateVODataCenter<advanceTemplateVODataCenter, advanceTemplateVO>
{
    protected override int GetID(advanceTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
