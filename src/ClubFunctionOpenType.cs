/// <summary>
/// Kinds named by ClubGCHandler.cs.
/// </summary>
public enum ClubFunctionOpenType
{
    Club_Fight = (int)EmClubFunctionID.Fight,
}
