/// <summary>
/// ClubDodHeroRankTemplateVO table, keyed by rank.
/// </summary>
public class ClubDodHeroRankTemplateVODataCenter : TemplateVODataCenter<ClubDodHeroRankTemplateVODataCenter, ClubDodHeroRankTemplateVO>
{
    protected override int GetID(ClubDodHeroRankTemplateVO templateVO)
    {
        return templateVO.rank;
    }
}
