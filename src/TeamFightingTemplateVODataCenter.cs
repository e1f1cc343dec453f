/// <summary>
/// TeamFightingTemplateVO table, keyed by id.
/// </summary>
public class TeamFightingTemplateVODataCenter : TemplateVODataCenter<TeamFightingTemplateVODataCenter, TeamFightingTemplateVO>
{
    protected override int GetID(TeamFightingTemplateVO templateVO)
    {
        return templateVO.id;
    }
}
