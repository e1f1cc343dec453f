/// <summary>
/// Kinds named by ClubGCHandler.cs.
/// </summary>
public enum ReqClubJoinResult
{
    JoinFailed_NeedAgree = 0,
    JoinOK = 1,
}
