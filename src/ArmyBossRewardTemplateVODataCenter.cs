/// <summary>
/// ArmyBossRewardTemplateVO table, keyed by ID.
/// </summary>
public class ArmyBossRewardTemplateVODataCenter : TemplateVODataCenter<ArmyBossRewardTemplateVODataCenter, ArmyBossRewardTemplateVO>
{
    protected override int GetID(ArmyBossRewardTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
