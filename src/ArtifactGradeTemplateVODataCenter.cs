/// <summary>
/// ArtifactGradeTemplateVO table, keyed by ID.
/// </summary>
public class ArtifactGradeTemplateVODataCenter : TemplateVODataCenter<ArtifactGradeTemplateVODataCenter, ArtifactGradeTemplateVO>
{
    protected override int GetID(ArtifactGradeTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
