/// <summary>
/// GrowupStarTemplateVO table, keyed by ID.
/// </summary>
public class GrowupStarTemplateVODataCenter : TemplateVODataCenter<GrowupStarTemplateVODataCenter, GrowupStarTemplateVO>
{
    protected override int GetID(GrowupStarTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
