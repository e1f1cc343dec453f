/// <summary>
/// WorldBossBuy table, keyed by ID.
/// </summary>
public class WorldBossBuyDataCenter : TemplateVODataCenter<WorldBossBuyDataCenter, WorldBossBuy>
{
    protected override int GetID(WorldBossBuy templateVO)
    {
        return templateVO.ID;
    }
}
