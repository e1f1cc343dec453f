/// <summary>
/// EquipExchangeTemplateVO table, keyed by exchangeId.
/// </summary>
public class EquipExchangeTemplateVODataCenter : TemplateVODataCenter<EquipExchangeTemplateVODataCenter, EquipExchangeTemplateVO>
{
    protected override int GetID(EquipExchangeTemplateVO templateVO)
    {
        return templateVO.exchangeId;
    }
}
