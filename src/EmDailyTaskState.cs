/// <summary>
/// Kinds named by RedPointManager.cs.
/// </summary>
public enum EmDailyTaskState
{
    EmUnFinished = 0,
}
