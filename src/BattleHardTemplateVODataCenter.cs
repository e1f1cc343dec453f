/// <summary>
/// BattleHardTemplateVO table, keyed by battleID.
/// </summary>
public class BattleHardTemplateVODataCenter : TemplateVODataCenter<BattleHardTemplateVODataCenter, BattleHardTemplateVO>
{
    protected override int GetID(BattleHardTemplateVO templateVO)
    {
        return templateVO.battleID;
    }
}
