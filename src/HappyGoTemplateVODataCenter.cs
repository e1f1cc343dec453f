/// <summary>
/// HappyGoTemplateVO table, keyed by ID.
/// </summary>
public class HappyGoTemplateVODataCenter : TemplateVODataCenter<HappyGoTemplateVODataCenter, HappyGoTemplateVO>
{
    protected override int GetID(HappyGoTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
