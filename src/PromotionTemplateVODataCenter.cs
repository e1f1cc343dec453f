/// <summary>
/// PromotionTemplateVO table, keyed by ID.
/// </summary>
public class PromotionTemplateVODataCenter : TemplateVODataCenter<PromotionTemplateVODataCenter, PromotionTemplateVO>
{
    protected override int GetID(PromotionTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
