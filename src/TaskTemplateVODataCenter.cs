/// <summary>
/// TaskTemplateVO table, keyed by taskID.
/// </summary>
public class TaskTemplateVODataCenter : TemplateVODataCenter<TaskTemplateVODataCenter, TaskTemplateVO>
{
    protected override int GetID(TaskTemplateVO templateVO)
    {
        return templateVO.taskID;
    }
}
