/// <summary>
/// HelpTemplateVO table, keyed by ID.
/// </summary>
public class HelpTemplateVODataCenter : TemplateVODataCenter<HelpTemplateVODataCenter, HelpTemplateVO>
{
    protected override int GetID(HelpTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
