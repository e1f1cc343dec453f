/// <summary>
/// BlackMarketTemplateVO table (the black market's goods), keyed by the entry's ID.
/// </summary>
public class BlackMarketTemplateVODataCenter : TemplateVODataCenter<BlackMarketTemplateVODataCenter, BlackMarketTemplateVO>
{
    protected override int GetID(BlackMarketTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
