/// <summary>
/// HeroSkillTemplateVO table, keyed by heroID.
/// </summary>
public class HeroSkillTemplateVODataCenter : TemplateVODataCenter<HeroSkillTemplateVODataCenter, HeroSkillTemplateVO>
{
    protected override int GetID(HeroSkillTemplateVO templateVO)
    {
        return templateVO.heroID;
    }
}
