/// <summary>
/// WorldBossRewardTemplateVO table, keyed by ID.
/// </summary>
public class WorldBossRewardTemplateVODataCenter : TemplateVODataCenter<WorldBossRewardTemplateVODataCenter, WorldBossRewardTemplateVO>
{
    protected override int GetID(WorldBossRewardTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
