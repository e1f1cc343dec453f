/// <summary>
/// PvPshopTemplateVO table (shop goods), keyed by the entry's ID.
/// </summary>
public class PvPshopTemplateVODataCenter : TemplateVODataCenter<PvPshopTemplateVODataCenter, PvPshopTemplateVO>
{
    protected override int GetID(PvPshopTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
