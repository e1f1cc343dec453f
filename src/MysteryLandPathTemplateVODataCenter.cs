/// <summary>
/// MysteryLandPathTemplateVO table, keyed by pointID.
/// </summary>
public class MysteryLandPathTemplateVODataCenter : TemplateVODataCenter<MysteryLandPathTemplateVODataCenter, MysteryLandPathTemplateVO>
{
    protected override int GetID(MysteryLandPathTemplateVO templateVO)
    {
        return templateVO.pointID;
    }
}
