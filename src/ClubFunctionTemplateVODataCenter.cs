/// <summary>
/// ClubFunctionTemplateVO table, keyed by functionID.
/// </summary>
public class ClubFunctionTemplateVODataCenter : TemplateVODataCenter<ClubFunctionTemplateVODataCenter, ClubFunctionTemplateVO>
{
    protected override int GetID(ClubFunctionTemplateVO templateVO)
    {
        return templateVO.functionID;
    }
}
