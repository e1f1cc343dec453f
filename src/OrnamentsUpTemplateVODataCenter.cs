/// <summary>
/// OrnamentsUpTemplateVO table, keyed by ID.
/// </summary>
public class OrnamentsUpTemplateVODataCenter : TemplateVODataCenter<OrnamentsUpTemplateVODataCenter, OrnamentsUpTemplateVO>
{
    protected override int GetID(OrnamentsUpTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
