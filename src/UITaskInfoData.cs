/// <summary>
/// A task as the task panels show it: the server's record (serverData) with its table row (templetaData).
/// </summary>
public class UITaskInfoData
{
	public TaskInfoData serverData;
	public TaskTemplateVO templetaData;
}
