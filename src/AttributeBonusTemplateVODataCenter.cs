/// <summary>
/// AttributeBonusTemplateVO table, keyed by ID.
/// </summary>
public class AttributeBonusTemplateVODataCenter : TemplateVODataCenter<AttributeBonusTemplateVODataCenter, AttributeBonusTemplateVO>
{
    protected override int GetID(AttributeBonusTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
