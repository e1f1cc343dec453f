/// <summary>
/// Kinds named by ClubModel.cs, UIClubBoxRewardPanel.cs, UIClubScoreBox.cs.
/// </summary>
public enum ClubScoreRewardState
{
    Finished = 0,
    Reached = 1,
    UnReach = 2,
}
