/// <summary>
/// Kinds named by ClubGCHandler.cs.
/// </summary>
public enum ClubWarInfoType
{
    WarInfomation = 0,
}
