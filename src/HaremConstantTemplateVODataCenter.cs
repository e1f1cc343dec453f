/// <summary>
/// HaremConstantTemplateVO table, keyed by ID.
/// </summary>
public class HaremConstantTemplateVODataCenter : TemplateVODataCenter<HaremConstantTemplateVODataCenter, HaremConstantTemplateVO>
{
    protected override int GetID(HaremConstantTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
