/// <summary>
/// ArtifactRefineCostTemplateVO table, keyed by ID.
/// </summary>
public class ArtifactRefineCostTemplateVODataCenter : TemplateVODataCenter<ArtifactRefineCostTemplateVODataCenter, ArtifactRefineCostTemplateVO>
{
    protected override int GetID(ArtifactRefineCostTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
