/// <summary>
/// WarhighestFightRatioTemplateVO table, keyed by ID.
/// </summary>
public class WarhighestFightRatioTemplateVODataCenter : TemplateVODataCenter<WarhighestFightRatioTemplateVODataCenter, WarhighestFightRatioTemplateVO>
{
    protected override int GetID(WarhighestFightRatioTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
