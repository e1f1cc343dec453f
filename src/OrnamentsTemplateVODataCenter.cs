/// <summary>
/// OrnamentsTemplateVO table, keyed by ornamentsID.
/// </summary>
public class OrnamentsTemplateVODataCenter : TemplateVODataCenter<OrnamentsTemplateVODataCenter, OrnamentsTemplateVO>
{
    protected override int GetID(OrnamentsTemplateVO templateVO)
    {
        return templateVO.ornamentsID;
    }
}
