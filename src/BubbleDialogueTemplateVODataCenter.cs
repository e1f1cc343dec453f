/// <summary>
/// BubbleDialogueTemplateVO table, keyed by id.
/// </summary>
public class BubbleDialogueTemplateVODataCenter : TemplateVODataCenter<BubbleDialogueTemplateVODataCenter, BubbleDialogueTemplateVO>
{
    protected override int GetID(BubbleDialogueTemplateVO templateVO)
    {
        return templateVO.id;
    }
}
