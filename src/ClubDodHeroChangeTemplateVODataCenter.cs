/// <summary>
/// ClubDodHeroChangeTemplateVO table, keyed by num.
/// </summary>
public class ClubDodHeroChangeTemplateVODataCenter : TemplateVODataCenter<ClubDodHeroChangeTemplateVODataCenter, ClubDodHeroChangeTemplateVO>
{
    protected override int GetID(ClubDodHeroChangeTemplateVO templateVO)
    {
        return templateVO.num;
    }
}
