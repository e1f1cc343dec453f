/// <summary>
/// BeginnersGuideTemplateVO table, keyed by ID.
/// </summary>
public class BeginnersGuideTemplateVODataCenter : TemplateVODataCenter<BeginnersGuideTemplateVODataCenter, BeginnersGuideTemplateVO>
{
    protected override int GetID(BeginnersGuideTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
