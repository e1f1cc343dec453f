/// <summary>
/// WorldBossTemplateVO table, keyed by ID.
/// </summary>
public class WorldBossTemplateVODataCenter : TemplateVODataCenter<WorldBossTemplateVODataCenter, WorldBossTemplateVO>
{
    protected override int GetID(WorldBossTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
