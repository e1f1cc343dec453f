/// <summary>
/// ArmyBossResetTemplateVO table, keyed by ID.
/// </summary>
public class ArmyBossResetTemplateVODataCenter : TemplateVODataCenter<ArmyBossResetTemplateVODataCenter, ArmyBossResetTemplateVO>
{
    protected override int GetID(ArmyBossResetTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
