/// <summary>
/// Kinds named by DailyTaskDatacenter.cs, UIDailyTaskBox.cs, UIDailyTaskBoxAwardPanel.cs and others.
/// </summary>
public enum BoxStaus
{
    none = 0,
    Opened = 1,
    CanOpen = 2,
    close = 3,
}
