/// <summary>
/// BattlePvPCheckTemplateVO table, keyed by ID.
/// </summary>
public class BattlePvPCheckTemplateVODataCenter : TemplateVODataCenter<BattlePvPCheckTemplateVODataCenter, BattlePvPCheckTemplateVO>
{
    protected override int GetID(BattlePvPCheckTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
