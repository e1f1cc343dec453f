/// <summary>
/// Kinds named by UIClubInfoPanel.cs.
/// </summary>
public enum EmClubFunc
{
    CLUBSTGE = 0,
}
