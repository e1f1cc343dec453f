/// <summary>
/// BattleGroupVO table, keyed by groupID.
/// </summary>
public class BattleGroupVODataCenter : TemplateVODataCenter<BattleGroupVODataCenter, BattleGroupVO>
{
    protected override int GetID(BattleGroupVO templateVO)
    {
        return templateVO.groupID;
    }
}
