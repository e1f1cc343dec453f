/// <summary>
/// MysteryLandEventTemplateVO table, keyed by eventId.
/// </summary>
public class MysteryLandEventTemplateVODataCenter : TemplateVODataCenter<MysteryLandEventTemplateVODataCenter, MysteryLandEventTemplateVO>
{
    protected override int GetID(MysteryLandEventTemplateVO templateVO)
    {
        return templateVO.eventId;
    }
}
