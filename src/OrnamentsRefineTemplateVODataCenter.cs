/// <summary>
/// OrnamentsRefineTemplateVO table, keyed by id.
/// </summary>
public class OrnamentsRefineTemplateVODataCenter : TemplateVODataCenter<OrnamentsRefineTemplateVODataCenter, OrnamentsRefineTemplateVO>
{
    protected override int GetID(OrnamentsRefineTemplateVO templateVO)
    {
        return templateVO.id;
    }
}
