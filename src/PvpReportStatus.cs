/// <summary>
/// Kinds named by OrnamentGCHandler.cs.
/// </summary>
public enum PvpReportStatus
{
    PARVE = 0,
    MINE_OCCUPY_FAIL = 1,
    MINE2_OCCUPY_FAIL = 2,
    Challege = 3,
    Rank15 = 4,
    CHALLENGEWIN = 5,
    CHALLENGEFAILURE = 6,
}
