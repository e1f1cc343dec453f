/// <summary>
/// BattleTowerTemplateVO table, keyed by ID.
/// </summary>
public class BattleTowerTemplateVODataCenter : TemplateVODataCenter<BattleTowerTemplateVODataCenter, BattleTowerTemplateVO>
{
    protected override int GetID(BattleTowerTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
