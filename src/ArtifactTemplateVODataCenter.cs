/// <summary>
/// ArtifactTemplateVO table, keyed by artifactID.
/// </summary>
public class ArtifactTemplateVODataCenter : TemplateVODataCenter<ArtifactTemplateVODataCenter, ArtifactTemplateVO>
{
    protected override int GetID(ArtifactTemplateVO templateVO)
    {
        return templateVO.artifactID;
    }
}
