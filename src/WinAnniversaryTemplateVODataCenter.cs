/// <summary>
/// WinAnniversaryTemplateVO table, keyed by ID.
/// </summary>
public class WinAnniversaryTemplateVODataCenter : TemplateVODataCenter<WinAnniversaryTemplateVODataCenter, WinAnniversaryTemplateVO>
{
    protected override int GetID(WinAnniversaryTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
