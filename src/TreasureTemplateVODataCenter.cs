/// <summary>
/// TreasureTemplateVO table, keyed by ID.
/// </summary>
public class TreasureTemplateVODataCenter : TemplateVODataCenter<TreasureTemplateVODataCenter, TreasureTemplateVO>
{
    protected override int GetID(TreasureTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
