/// <summary>
/// ArmyBossTemplateVO table, keyed by ID.
/// </summary>
public class ArmyBossTemplateVODataCenter : TemplateVODataCenter<ArmyBossTemplateVODataCenter, ArmyBossTemplateVO>
{
    protected override int GetID(ArmyBossTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
