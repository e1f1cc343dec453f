/// <summary>
/// Kinds named by ClubGiftGCHandler.cs.
/// </summary>
public enum ClubRedPacketSortType
{
    SendSort = 0,
    GetSort = 1,
}
