/// <summary>
/// BattleTipsTemplateVO table, keyed by ID.
/// </summary>
public class BattleTipsTemplateVODataCenter : TemplateVODataCenter<BattleTipsTemplateVODataCenter, BattleTipsTemplateVO>
{
    protected override int GetID(BattleTipsTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
