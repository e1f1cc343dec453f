/// <summary>
/// ArmyBossRankingTemplateVO table, keyed by ID.
/// </summary>
public class ArmyBossRankingTemplateVODataCenter : TemplateVODataCenter<ArmyBossRankingTemplateVODataCenter, ArmyBossRankingTemplateVO>
{
    protected override int GetID(ArmyBossRankingTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
