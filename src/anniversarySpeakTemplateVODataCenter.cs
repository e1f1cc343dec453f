/// <summary>
/// anniversarySpeakTemplateVO table, keyed by ID.
/// </summary>
public class anniversarySpeakTemplateVODataCenter : TemplateVODataCenter<anniversarySpeakTemplateVODataCenter, anniversarySpeakTemplateVO>
{
    protected override int GetID(anniversarySpeakTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
