/// <summary>
/// InviteTemplateVO table, keyed by id.
/// </summary>
public class InviteTemplateVODataCenter : TemplateVODataCenter<InviteTemplateVODataCenter, InviteTemplateVO>
{
    protected override int GetID(InviteTemplateVO templateVO)
    {
        return templateVO.id;
    }
}
