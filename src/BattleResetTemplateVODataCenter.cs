/// <summary>
/// BattleResetTemplateVO table, keyed by ID.
/// </summary>
public class BattleResetTemplateVODataCenter : TemplateVODataCenter<BattleResetTemplateVODataCenter, BattleResetTemplateVO>
{
    protected override int GetID(BattleResetTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
