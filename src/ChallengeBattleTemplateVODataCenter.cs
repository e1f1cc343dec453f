/// <summary>
/// ChallengeBattleTemplateVO table, keyed by ID.
/// </summary>
public class ChallengeBattleTemplateVODataCenter : TemplateVODataCenter<ChallengeBattleTemplateVODataCenter, ChallengeBattleTemplateVO>
{
    protected override int GetID(ChallengeBattleTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
