/// <summary>
/// ArtifactFiveLevelTemplateVO table, keyed by id.
/// </summary>
public class ArtifactFiveLevelTemplateVODataCenter : TemplateVODataCenter<ArtifactFiveLevelTemplateVODataCenter, ArtifactFiveLevelTemplateVO>
{
    protected override int GetID(ArtifactFiveLevelTemplateVO templateVO)
    {
        return templateVO.id;
    }
}
