/// <summary>
/// MysteryLandHeroTemplateVO table, keyed by heroTrait.
/// </summary>
public class MysteryLandHeroTemplateVODataCenter : TemplateVODataCenter<MysteryLandHeroTemplateVODataCenter, MysteryLandHeroTemplateVO>
{
    protected override int GetID(MysteryLandHeroTemplateVO templateVO)
    {
        return templateVO.heroTrait;
    }
}
