/// <summary>
/// ClubDodHeroTemplateVO table, keyed by numid.
/// </summary>
public class ClubDodHeroTemplateVODataCenter : TemplateVODataCenter<ClubDodHeroTemplateVODataCenter, ClubDodHeroTemplateVO>
{
    protected override int GetID(ClubDodHeroTemplateVO templateVO)
    {
        return templateVO.numid;
    }
}
