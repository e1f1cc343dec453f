/// <summary>
/// ArtifactRefineTemplateVO table, keyed by ID.
/// </summary>
public class ArtifactRefineTemplateVODataCenter : TemplateVODataCenter<ArtifactRefineTemplateVODataCenter, ArtifactRefineTemplateVO>
{
    protected override int GetID(ArtifactRefineTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
