/// <summary>
/// BattleHardAddTemplateVO table, keyed by ID.
/// </summary>
public class BattleHardAddTemplateVODataCenter : TemplateVODataCenter<BattleHardAddTemplateVODataCenter, BattleHardAddTemplateVO>
{
    protected override int GetID(BattleHardAddTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
