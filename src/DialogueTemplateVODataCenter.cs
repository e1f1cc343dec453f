/// <summary>
/// DialogueTemplateVO table, keyed by ID.
/// </summary>
public class DialogueTemplateVODataCenter : TemplateVODataCenter<DialogueTemplateVODataCenter, DialogueTemplateVO>
{
    protected override int GetID(DialogueTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
