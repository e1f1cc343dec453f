/// <summary>
/// ArmyBossBuyTemplateVO table, keyed by ID.
/// </summary>
public class ArmyBossBuyTemplateVODataCenter : TemplateVODataCenter<ArmyBossBuyTemplateVODataCenter, ArmyBossBuyTemplateVO>
{
    protected override int GetID(ArmyBossBuyTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
