/// <summary>
/// ClubBattleTemplateVO table, keyed by castleID.
/// </summary>
public class ClubBattleTemplateVODataCenter : TemplateVODataCenter<ClubBattleTemplateVODataCenter, ClubBattleTemplateVO>
{
    protected override int GetID(ClubBattleTemplateVO templateVO)
    {
        return templateVO.castleID;
    }
}
