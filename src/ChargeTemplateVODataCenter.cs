/// <summary>
/// ChargeTemplateVO table, keyed by ID.
/// </summary>
public class ChargeTemplateVODataCenter : TemplateVODataCenter<ChargeTemplateVODataCenter, ChargeTemplateVO>
{
    protected override int GetID(ChargeTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
