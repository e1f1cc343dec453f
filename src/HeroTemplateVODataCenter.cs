/// <summary>
/// HeroTemplateVO table, keyed by heroID.
/// </summary>
public class HeroTemplateVODataCenter : TemplateVODataCenter<HeroTemplateVODataCenter, HeroTemplateVO>
{
    protected override int GetID(HeroTemplateVO templateVO)
    {
        return templateVO.heroID;
    }
}
