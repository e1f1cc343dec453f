/// <summary>
/// Kinds named by ClubGCHandler.cs.
/// </summary>
public enum ReqClubMemberState
{
    ReqClubMemberOk = 0,
}
