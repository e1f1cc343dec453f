/// <summary>
/// anniversarSpeakdeployTemplateVO table, keyed by ID.
/// </summary>
public class anniversarSpeakdeployTemplateVODataCenter : TemplateVODataCenter<anniversarSpeakdeployTemplateVODataCenter, anniversarSpeakdeployTemplateVO>
{
    protected override int GetID(anniversarSpeakdeployTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
