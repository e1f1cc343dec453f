/// <summary>
/// BonusTemplateVO table, keyed by ID.
/// </summary>
public class BonusTemplateVODataCenter : TemplateVODataCenter<BonusTemplateVODataCenter, BonusTemplateVO>
{
    protected override int GetID(BonusTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
