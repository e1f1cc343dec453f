/// <summary>
/// BattlefailureTemplateVO table, keyed by ID.
/// </summary>
public class BattlefailureTemplateVODataCenter : TemplateVODataCenter<BattlefailureTemplateVODataCenter, BattlefailureTemplateVO>
{
    protected override int GetID(BattlefailureTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
