/// <summary>
/// MysteryLandBuyTemplateVO table, keyed by ID.
/// </summary>
public class MysteryLandBuyTemplateVODataCenter : TemplateVODataCenter<MysteryLandBuyTemplateVODataCenter, MysteryLandBuyTemplateVO>
{
    protected override int GetID(MysteryLandBuyTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
