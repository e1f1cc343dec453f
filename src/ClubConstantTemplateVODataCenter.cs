/// <summary>
/// ClubConstantTemplateVO table, keyed by clubConstID.
/// </summary>
public class ClubConstantTemplateVODataCenter : TemplateVODataCenter<ClubConstantTemplateVODataCenter, ClubConstantTemplateVO>
{
    protected override int GetID(ClubConstantTemplateVO templateVO)
    {
        return templateVO.clubConstID;
    }
}
