/// <summary>
/// GuideHeroTemplateVO table, keyed by heroID.
/// </summary>
public class GuideHeroTemplateVODataCenter : TemplateVODataCenter<GuideHeroTemplateVODataCenter, GuideHeroTemplateVO>
{
    protected override int GetID(GuideHeroTemplateVO templateVO)
    {
        return templateVO.heroID;
    }
}
