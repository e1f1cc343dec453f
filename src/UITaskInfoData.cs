/// <summary>
/// A task as the task lists show it: the server's record of it and its template.
/// </summary>
public class UITaskInfoData
{
    public TaskInfoData serverData;
    public TaskTemplateVO templetaData;
}
