/// <summary>
/// BattleSpoilsTemplateVO table, keyed by spoilsID.
/// </summary>
public class BattleSpoilsTemplateVODataCenter : TemplateVODataCenter<BattleSpoilsTemplateVODataCenter, BattleSpoilsTemplateVO>
{
    protected override int GetID(BattleSpoilsTemplateVO templateVO)
    {
        return templateVO.spoilsID;
    }
}
