/// <summary>
/// HaremTemplateVO table, keyed by heroID.
/// </summary>
public class HaremTemplateVODataCenter : TemplateVODataCenter<HaremTemplateVODataCenter, HaremTemplateVO>
{
    protected override int GetID(HaremTemplateVO templateVO)
    {
        return templateVO.heroID;
    }
}
