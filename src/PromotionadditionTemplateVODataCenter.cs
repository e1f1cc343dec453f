/// <summary>
/// PromotionadditionTemplateVO table, keyed by ID.
/// </summary>
public class PromotionadditionTemplateVODataCenter : TemplateVODataCenter<PromotionadditionTemplateVODataCenter, PromotionadditionTemplateVO>
{
    protected override int GetID(PromotionadditionTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
