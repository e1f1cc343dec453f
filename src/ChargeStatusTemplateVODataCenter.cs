/// <summary>
/// ChargeStatusTemplateVO table, keyed by ID.
/// </summary>
public class ChargeStatusTemplateVODataCenter : TemplateVODataCenter<ChargeStatusTemplateVODataCenter, ChargeStatusTemplateVO>
{
    protected override int GetID(ChargeStatusTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
