/// <summary>
/// WarhighestHeroIDTemplateVO table, keyed by ID.
/// </summary>
public class WarhighestHeroIDTemplateVODataCenter : TemplateVODataCenter<WarhighestHeroIDTemplateVODataCenter, WarhighestHeroIDTemplateVO>
{
    protected override int GetID(WarhighestHeroIDTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
