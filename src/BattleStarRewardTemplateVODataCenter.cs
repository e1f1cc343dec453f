/// <summary>
/// BattleStarRewardTemplateVO table, keyed by ID.
/// </summary>
public class BattleStarRewardTemplateVODataCenter : TemplateVODataCenter<BattleStarRewardTemplateVODataCenter, BattleStarRewardTemplateVO>
{
    protected override int GetID(BattleStarRewardTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
