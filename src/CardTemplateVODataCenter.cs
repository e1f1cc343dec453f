/// <summary>
/// CardTemplateVO table, keyed by ID.
/// </summary>
public class CardTemplateVODataCenter : TemplateVODataCenter<CardTemplateVODataCenter, CardTemplateVO>
{
    protected override int GetID(CardTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
