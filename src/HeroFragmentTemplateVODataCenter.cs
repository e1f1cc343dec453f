/// <summary>
/// HeroFragmentTemplateVO table, keyed by heroID.
/// </summary>
public class HeroFragmentTemplateVODataCenter : TemplateVODataCenter<HeroFragmentTemplateVODataCenter, HeroFragmentTemplateVO>
{
    protected override int GetID(HeroFragmentTemplateVO templateVO)
    {
        return templateVO.heroID;
    }
}
