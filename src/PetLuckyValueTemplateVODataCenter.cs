/// <summary>
/// PetLuckyValueTemplateVO table, keyed by ID.
/// </summary>
public class PetLuckyValueTemplateVODataCenter : TemplateVODataCenter<PetLuckyValueTemplateVODataCenter, PetLuckyValueTemplateVO>
{
    protected override int GetID(PetLuckyValueTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
