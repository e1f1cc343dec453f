using System.Collections.Generic;

/// <summary>
/// The role's tasks as GC_Task_AllTaskList lists them (each reply is the whole list), paired with
/// their table rows for the task panels.
/// </summary>
public class TaskDataCenter
{
	private static List<TaskInfoData> taskList = new List<TaskInfoData>();

	public static void SetTaskList(List<TaskInfoData> list)
	{
		taskList = list;
		DynamicDataCenter.ReceiveData(EmDataType.PLAYER_ALL_TASK, list);
	}

	/// <summary>Every task in the server's order; a task whose id has no table row is left out.</summary>
	public static List<UITaskInfoData> GetAllTaskList()
	{
		List<UITaskInfoData> result = new List<UITaskInfoData>();
		foreach (TaskInfoData task in taskList)
		{
			TaskTemplateVO tmpl = TaskTemplateVODataCenter.GetTemplateVO(task.taskId, false);
			if (tmpl == null)
			{
				continue;
			}
			UITaskInfoData info = new UITaskInfoData();
			info.serverData = task;
			info.templetaData = tmpl;
			result.Add(info);
		}
		return result;
	}

	public static void RemoveAllDatas()
	{
		taskList = new List<TaskInfoData>();
	}
}
