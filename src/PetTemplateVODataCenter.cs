/// <summary>
/// PetTemplateVO table, keyed by ID.
/// </summary>
public class PetTemplateVODataCenter : TemplateVODataCenter<PetTemplateVODataCenter, PetTemplateVO>
{
    protected override int GetID(PetTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
